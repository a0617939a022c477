// Stand-in for the host's user-interface language enum.
internal enum LanguageType
{
    clrENGLISH,
    clrITALIAN,
    clrFRENCH,
    clrGERMAN,
    clrSPANISH,
    clrPORTUGUESE,
    clrJAPANESE,
    clrCHINESE_SIMPLIFIED,
    clrKOREAN,
    clrPOLISH,
    clrRUSSIAN,
    clrCZECH,
    clrSWEDISH,
    clrCHINESE_TRADITIONAL,
    clrTURKISH,
    clrHUNGARIAN,
    clrDUTCH,
}
