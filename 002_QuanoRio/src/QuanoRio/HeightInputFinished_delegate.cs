namespace QuanoRio
{
    // notwendig für Höhenänderung aus LocTabu
    public delegate void HeightInputFinished_delegate(bool MessungAktiv);
}
