namespace QuanoRio
{
    // notwendig für Bucket-Änderung aus LocTabu
    public delegate void ChangeBucketSide_delegate();
}
