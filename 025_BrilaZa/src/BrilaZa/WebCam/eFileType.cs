/*
 * Tells a picture file from a video file; None is 0, the default.
 */
namespace BrilaZa.WebCam
{
    enum eFileType
    {
        None,
        Picture,
        Video
    }
}
