/*
 * Contract for the whole excavator model: Initialize receives block file names, the drawing
 * document, the indexed boom segments and the dimension, attribute, quick hitch and attachment
 * objects. DataChange feeds sensor values, and Insert, Delete and Update manage the drawing.
 * Further members set a terrain model (DGM), a selected figure, a section between two points and
 * offsets, and report distances and reference points.
 */
using aldenor.DGM_VD;
using aldenor.GEO;
using obmeno.Excavator.Attachment;
using obmeno.Excavator.Boom;
using obmeno.Excavator.QuickHitch;
using obmeno.SelectedObjects;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator
{
    /// <summary>
    /// Undercarriage kind; Crawler is the zero value.
    /// </summary>
    public enum eUnderCarriage_Type
    {
        Crawler = 0,
        Wheel
    }

    public interface IExcavator
    {
        void Initialize(string _BasePath_Blocks,
            string _cs_BlockUnderCarriage,
            string _cs_BlockUpperrCarriage,
            string _cs_BlockBoom_Mono,
            string _cs_BlockBoom_Norm,
            string _cs_BlockQuickHitch,
            vdDocument _vd_Document,
            Dictionary<int, IBoomSegment> _Dic_Boom,
            CL_ExcavatorDimensions _CL_ExcavatorDimensions,
            CL_ExcavatorAttributes _CL_ExcavatorAttributes,
            CL_QuickHitchDimensions _cl_QuickHitchDimensions,
            Cl_Attachment _cl_Attachment);

        void Set_DGM(CL_dorvoVioRAW _CL_DorvoVioRAW);

        void Set_Selected_Figure(vdHandle _vdHandle);
        void Clear_Selected_Figure();

        /// <summary>
        /// Sets a section between two points, removed again by Clear_Sectional_Drawing; the
        /// selected figure and offset members follow the same Set/Clear pairing.
        /// </summary>
        void Set_Sectional_Drawing(Point3D _PKT1, Point3D _PKT2);
        void Clear_Sectional_Drawing();

        void Set_Offset(double _d_HorizontalDistance, double _d_VerticalDistance);
        void Clear_Offset();

        /// <summary>
        /// Write-only: the contract takes the clip distances but exposes no getter.
        /// </summary>
        double ClipDistanceBack { set; }
        double ClipDistanceFront { set; }

        CL_dorvoVioRAW DGM { get; }
        CL_SelectedFigure SelectedFigure { get; }

        bool AutoZoomToCenter { get; set; }
        bool ShowRubberband { get; set; }
        bool ExcavatorIsOnDGM { get; }
        double HorizontalOffset { get; }
        double VerticalOffset { get; }
        CL_ExcavatorDimensions ExcavatorDimensions { get; set; }
        Point3D Pos_ExcavatorReference { get; }

        /// <summary>
        /// Full sensor update: GNSS position, heading, undercarriage and upper carriage values,
        /// swivel sensor, five boom values and the quick hitch value, with a Draw flag passed
        /// alongside.
        /// </summary>
        void DataChange
            (
            Point3D _clNewGNSSPos,
            double _d_NewHeading,
            double _d_UnderCarrage,
            double _d_UpperCarrage,
            double _d_SwiffelSensor,
            double _d_Boom_1,
            double _d_Boom_2,
            double _d_Boom_3,
            double _d_Boom_4,
            double _d_Boom_5,
            double _d_QuickHitch,
            bool Draw
            );

        /// <summary>
        /// A new GNSS position only; the angles keep their last values.
        /// </summary>
        void DataChange(Point3D _clNewGNSSPos);

        double DeltaHeight();
        double DistanceToSelectedFigure();
        void ChangeSideOfSelectedFigure();

        Point3D Ref_Point();

        void Insert_Excavator();
        void Delete_Excavator();
        void Update_Excavator();

        void ChangeToView(eView _eView);
    }
}
