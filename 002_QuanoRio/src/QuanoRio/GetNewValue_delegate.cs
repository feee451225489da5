namespace QuanoRio
{
    // notwendig für Lokalisierung-Änderung aus LocTabu
    public delegate void GetNewValue_delegate();
}
