// Stand-in for the host's native exception classes (parameter and dictionary exceptions).
internal struct parameterException
{
}

internal struct parameterSerializeException
{
}

internal struct dictionaryException
{
}

internal struct dictionarySerializeException
{
}
