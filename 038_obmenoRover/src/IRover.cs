/*
 * Declares the rover contract that Cl_Rover implements: setup through Initialize, position updates
 * through the DataChange overloads, and queries for heights, distances and reference points. It
 * also declares the calls that insert, delete and rebuild the drawn rover parts.
 */
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using aldenor.GEO;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.VDRAW;
using obmeno.SelectedObjects;

namespace obmeno.Rover
{
    public interface IRover
    {
        /// <summary>
        /// Cl_Rover takes the four paths in the order normal rover, ground, tilted rover and laser
        /// symbol.
        /// </summary>
        void Initialize(double _APC, double _RodLenght, vdDocument _vdDocument, string _csBlockSymbolRoverFilePath1, string _csBlockSymbolRoverFilePath2, string _csBlockSymbolRoverFilePath3, string _csBlockSymbolRoverFilePath4);

        Point3D GNSS_Pos { get; }
        Point3D RoverBase_Pos { get; }
        Point3D Ground_Pos { get; }
        PaL.WGS84Point WGS84_Pos { get; }
        Point3D Messure_Pos { get; }


        double APC { get; }
        double RodLenght { get; }
        /// <summary>
        /// Only setters are exposed here, so callers through this interface cannot read the clip
        /// distances back.
        /// </summary>
        double ClipDistanceBack { set; }
        double ClipDistanceFront { set; }
        CL_dorvoVioRAW DGM { get;}
        CL_SelectedFigure SelectedFigure { get; }
        bool SlopeAktiv { get; set; }
        bool LaserAktiv { get; set; }
        bool AutoZoomToCenter { get; set; }
        bool ShowRubberband { get; set; }
        bool RoverIsOnDGM { get; }



        void Set_APC(double _APC);
        void Set_RodLenght(double _RodLenght);
        void Set_DGM(CL_dorvoVioRAW _CL_DorvoVioRAW);
        void Set_Selected_Figure(vdHandle _vdHandle);
        void Clear_Selected_Figure();
        void Set_Sectional_Drawing(Point3D _PKT1, Point3D _PKT2);
        void Clear_Sectional_Drawing();
        void Set_Offset(double _dHorizontalDistance, double _dVerticalDistance);
        double HorizontalOffset { get; }
        double VerticalOffset { get; }
        void Clear_Offset();

        /// <summary>
        /// The overloads nest: the two-point form switches slope off and derives the ground point,
        /// and the three-point form switches the laser off.
        /// </summary>
        void DataChange(Point3D _clNewGNSSPos, PaL.WGS84Point _clNewWGS84Pos);
        void DataChange(Point3D _clNewGNSSPos, Point3D _clNewGroundPoint, PaL.WGS84Point _clNewWGS84Pos);
        void DataChange(Point3D _clNewGNSSPos, Point3D _clNewGroundPoint, PaL.WGS84Point _clNewWGS84Pos, double _dLaserLength);

        double DeltaHeight();
        double DistanceToSelectedFigure();
        void ChangeSideOfSelectedFigure();
        Point3D Ref_Point();
        Point3D GetLaserX_Pos(double _dLaserLength);

        void Insert_Rover();
        void Delete_Rover();
        void Update_Rover();
    }
}
