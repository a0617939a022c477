// Stand-in for the host's fixture data-file reader/writer, used through pointers.
internal struct ReadWriteDatFile
{
}
