/*
 * Enumerates attachment shapes, with zero as the unset value, and a left, mid or right reference.
 */
namespace obmeno.Excavator.Attachment
{
    public enum eAttachmentType
    {
        Unkown = 0,
        Bucket,
        LoadingShovel,
        Cube,
        Cylinder
    }

    public enum eReference
    {
        Left,
        Mid,
        Right,
    }
}
