namespace QuanoRio
{
    // notwendig für Bucket-Änderung aus LocTabu
    public delegate void ChangeBucket_delegate();
}
