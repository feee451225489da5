namespace QuanoRio
{
    // notwendig für Punktauswahl (z.B. eines StartPoints) in loctabu.dll
    public delegate void StartPointToSelect_delegate();
}
