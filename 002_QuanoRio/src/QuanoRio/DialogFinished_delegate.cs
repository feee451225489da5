namespace QuanoRio
{
    // reagiert auf Dialog-Aufruf aus LocTabu
    public delegate void DialogFinished_delegate(bool okay);
}
