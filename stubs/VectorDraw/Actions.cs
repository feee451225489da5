// Stand-in for the CAD library's user-action namespace (VectorDraw.Actions): the library is a whole
// CAD system that no registry serves. There is no interactive user here: every request for user
// input answers "cancelled".
using VectorDraw.Geometry;

namespace VectorDraw.Actions
{
    public enum StatusCode
    {
        Success = 0, Succedded = 0, Succeeded = 0, Ok = 0, gsSucceeded = 0,
        Cancel = 1, Back = 2, Error = 3,
    }

    /// <summary>A running user action (none runs in the stand-in).</summary>
    public enum OsnapCrossPointsAddenum { None = 0, All = 1 }

    public class BaseAction
    {
        public static OsnapCrossPointsAddenum OsnapCrossPointsAddvalue { get; set; }
        public gPoint ReferencePoint { get; set; }
        public gPoint OrthoPoint { get; set; }
        public VectorDraw.Render.vdRender Render { get; set; }
    }

    public class ActionGetRefPoint : BaseAction { }
}
