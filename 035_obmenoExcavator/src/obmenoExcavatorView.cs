/*
 * Drives the camera of a VectorDraw document around an excavator. Set_View first disables
 * FRONT/BACK clip sections, places a zoom window from m_clViewRangeMin to m_clViewRangeMax around
 * the excavator reference point, and runs the setup for the requested eView (standard top,
 * isometric, left or front view plus a window zoom). It then calls Update_View, redraws and
 * records the view as CurrentView. Update_View is public and can also run alone as the excavator
 * moves: it re-orients World2ViewMatrix from the rotation, recentres when the excavator leaves a
 * margin set by RangeAutoZoom, places clip planes for Crosswise and Lengthwise, and rebuilds the
 * zoom window corners in view coordinates. m_alViews is a separate list of saved views keyed by
 * name.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Excavator.View;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator
{
  internal class obmenoExcavatorView
  {
 
    #region Member
    /// <summary>
    /// Fraction of half the view size that the reference may move away from the view centre before
    /// it is recentred. 0.8 leaves 20 % of each half as margin.
    /// </summary>
    private double m_d_RangeAutoZoom = 0.8;

    private eView m_e_currentView = eView.Unkown;




    /// <summary>
    /// Offsets of the zoom window from the excavator reference, giving a 20 by 20 by 10 box.
    /// Set_View adds them to the world reference, and Update_View adds them to the reference in
    /// view coordinates.
    /// </summary>
    internal Point3D m_clViewRangeMin = new Point3D(-10, -10, -5);
    internal Point3D m_clViewRangeMax = new Point3D( 10,  10,  5);
    /// <summary>
    /// Lower and upper corners of that window, shared by Set_View, the window zooms of the
    /// Set_View_* methods, and Update_View.
    /// </summary>
    gPoint m_CLPnt_UL = new gPoint(0, 0, 0);
    gPoint m_CLPnt_OR = new gPoint(0, 0, 0);

    /// <summary>
    /// Offsets for Top_Forward along the view's forward direction. The internal one is stepped by
    /// ±2 in Update_View's auto-centering, and the other is toggled between 7.0 and 1.5 by
    /// Set_View_TopForward. Both shift the view centre in Update_View.
    /// </summary>
    internal double m_dInternalTopForwardOffsetY = 0.0;
    internal double m_dTopForwardOffsetY = 0.0;

    /// <summary>
    /// Saved views, matched by ViewName against the plain eView name. m_cl_ViewStatus supplies the
    /// split layout whose viewports ClipViewOff addresses.
    /// </summary>
    List<CL_VdView> m_alViews = new List<CL_VdView>();
    CL_ViewStatus m_cl_ViewStatus = new CL_ViewStatus();

    #endregion

    #region Implementierung
    #region "Properties"

    public double RangeAutoZoom
    {
      get => m_d_RangeAutoZoom;
      set => m_d_RangeAutoZoom = value;
    }

    public eView CurrentView
    {
      get => m_e_currentView;
      set => m_e_currentView = value;
    }
    #endregion

    #region "Member-Function"

    public void Set_View(double _d_Rotation, eView _e_View, bool _b_AutoZoomCenter,
                    obmenoExcavatorPositions _CL_ExcavatorPositions,
                      VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      // Clip planes from a previous Crosswise or Lengthwise view are switched off first, so the
      // new view starts unclipped. Passing -1 always targets the active layout; in a split layout
      // the clips sit on viewport 0 (Crosswise) and viewport 1 (Lengthwise).
      this.ClipViewOff(-1,_vd_Document);
      this.ClipViewOff(0,_vd_Document);
      this.ClipViewOff(1,_vd_Document);

      string sViewName = this.CreateViewName(_e_View, 1, _vd_Document);

      if (ExistVdView(_e_View) == true) GetVdView(_e_View);

      // Window around the reference in world coordinates. With a reference of (100, 200, 50), the
      // corners become (90, 190, 45) and (110, 210, 55).
      m_CLPnt_UL = new gPoint(_CL_ExcavatorPositions.Pos_ExcavatorReference.X + this.m_clViewRangeMin.X,
                              _CL_ExcavatorPositions.Pos_ExcavatorReference.Y + this.m_clViewRangeMin.Y,
                              _CL_ExcavatorPositions.Pos_ExcavatorReference.Z + this.m_clViewRangeMin.Z);
      m_CLPnt_OR = new gPoint(_CL_ExcavatorPositions.Pos_ExcavatorReference.X + this.m_clViewRangeMax.X,
                              _CL_ExcavatorPositions.Pos_ExcavatorReference.Y + this.m_clViewRangeMax.Y,
                              _CL_ExcavatorPositions.Pos_ExcavatorReference.Z + this.m_clViewRangeMax.Z);


      // eView values without a case, such as Unkown, skip the setup but still go through
      // Update_View.
      switch (_e_View)
      {
        case eView.Start_3D:
          {
            this.Set_View_Start3D(_d_Rotation, _e_View, _b_AutoZoomCenter, _vd_Document);
            break;
          }
        case eView.Top:
          {
            this.Set_View_Top(_d_Rotation, _e_View, _b_AutoZoomCenter, _vd_Document);
            break;
          }
        case eView.Top_Forward:
          {
            this.Set_View_TopForward(_d_Rotation, _e_View, _b_AutoZoomCenter, _vd_Document);
            break;
          }
        case eView.Lengthwise:
          {
            this.Set_View_Lengthwise(_d_Rotation, _e_View, _b_AutoZoomCenter, _vd_Document);
            break;
          }
        case eView.Crosswise:
          {
            this.Set_View_Crosswise(_d_Rotation, _e_View, _b_AutoZoomCenter, _vd_Document);
            break;
          }


      }

      // Runs after the setup. For Top, Top_Forward, Crosswise and Lengthwise, the matrix it writes
      // replaces the one View3D installed, and the clip planes it enables follow the ClipViewOff
      // calls above.
      this.Update_View(_d_Rotation, _e_View, _b_AutoZoomCenter, _CL_ExcavatorPositions, _vd_Document);


      _vd_Document.Redraw(true);

      // Stored only after the setup, because Set_View_TopForward compares the requested view with
      // the previous CurrentView to detect a repeated selection.
      m_e_currentView = _e_View;
    }

    private void Set_View_Start3D(double _rotation, eView _eView, bool _b_AutoZoomCenter,
                                      VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      // Removing all model sections drops clip sections left on the model before zooming. The
      // window zoom is applied twice: once in the top view and again after switching to the
      // isometric "VISW" view.
      _vd_Document.Model.Sections.RemoveAll();
      _vd_Document.ActiveLayOut.ZoomExtents();
      _vd_Document.CommandAction.View3D("Top");

      _vd_Document.CommandAction.Zoom("W", m_CLPnt_UL, m_CLPnt_OR);

      _vd_Document.CommandAction.View3D("VISW");    //Zoom iso
      _vd_Document.CommandAction.Zoom("W", m_CLPnt_UL, m_CLPnt_OR);

      _vd_Document.Redraw(true);
    }
    private void Set_View_Top(double _rotation, eView _eView, bool _b_AutoZoomCenter,
                              VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      _vd_Document.Model.Sections.RemoveAll();
      _vd_Document.ActiveLayOut.ZoomExtents();

      _vd_Document.CommandAction.View3D("TOP");

      _vd_Document.CommandAction.Zoom("W", m_CLPnt_UL, m_CLPnt_OR);
    }
    private void Set_View_TopForward(double _rotation, eView _eView, bool _b_AutoZoomCenter,
                                    VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      // Selecting Top_Forward while it is already current toggles the forward offset. From the
      // initial 0.0, the first repeat gives 7.0, the next gives 1.5, then 7.0 again. Coming from
      // another view keeps the previous value.
      if (_eView == this.CurrentView)
      {
        if (this.m_dTopForwardOffsetY == 7.0)
          this.m_dTopForwardOffsetY = 1.5;
        else
          this.m_dTopForwardOffsetY = 7.0;
      }

      _vd_Document.ActiveLayOut.ZoomExtents();
      _vd_Document.CommandAction.View3D("Top");

      _vd_Document.CommandAction.Zoom("W", m_CLPnt_UL, m_CLPnt_OR);
    }
    private void Set_View_Lengthwise(double _rotation, eView _eView, bool _b_AutoZoomCenter,
                              VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      // Installs only the standard left view as a starting point. Update_View then replaces the
      // orientation with one derived from the excavator rotation.
      _vd_Document.CommandAction.View3D("VLeft");

      _vd_Document.CommandAction.Zoom("W", m_CLPnt_UL, m_CLPnt_OR);
    }
    private void Set_View_Crosswise(double _rotation, eView _eView, bool _b_AutoZoomCenter,
                                VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      // Front view as a starting point. Update_View re-orients it across the excavator rotation
      // and enables the clip slab.
      _vd_Document.CommandAction.View3D("VFront");

      _vd_Document.CommandAction.Zoom("W", m_CLPnt_UL, m_CLPnt_OR);
    }


    /// <summary>
    /// Converts the reference point to view coordinates and compares the current ViewCenter with
    /// the reference on each axis. The limit is half the ViewSize times RangeAutoZoom, so ViewSize
    /// 20 and 0.8 give 8. The ViewCenter moves when any axis exceeds that limit. Crosswise then
    /// looks from the reference along the rotation, taken in degrees. Top_Forward is left
    /// unchanged, and other views rebuild the zoom window around the new view-space centre. Nothing
    /// happens when auto-zoom is off.
    /// </summary>
    public void Update_View_NEW(double _d_Rotation, eView _e_View, bool _b_AutoZoomCenter,
                                    obmenoExcavatorPositions _CL_ExcavatorPositions,
                                    VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {

      if (_b_AutoZoomCenter)
      {
        // Neue ViewCenter berechnen
        gPoint pt_1 = new gPoint(_CL_ExcavatorPositions.Pos_ExcavatorReference.X,
                                 _CL_ExcavatorPositions.Pos_ExcavatorReference.Y,
                                 _CL_ExcavatorPositions.Pos_ExcavatorReference.Z);
        gPoint clViewCenter_temp = _vd_Document.ActiveLayOut.World2ViewMatrix.Transform(pt_1);

        // Distanz vom alten ViewCenter zum neuen
        double dDist_X_ViewCenter = Math.Abs(_vd_Document.ActiveLayOut.ViewCenter.x - _CL_ExcavatorPositions.Pos_ExcavatorReference.X);
        double dDist_Y_ViewCenter = Math.Abs(_vd_Document.ActiveLayOut.ViewCenter.y - _CL_ExcavatorPositions.Pos_ExcavatorReference.Y);
        double dDist_Z_ViewCenter = Math.Abs(_vd_Document.ActiveLayOut.ViewCenter.z - _CL_ExcavatorPositions.Pos_ExcavatorReference.Z);

        // Halber ViewBereich
        double half_vSize = (_vd_Document.ActiveLayOut.ViewSize * 0.5);

        double range_Up = half_vSize;
        double range_Right = half_vSize;
        double range_Front = half_vSize;

        range_Up *= this.RangeAutoZoom;
        range_Right *= this.RangeAutoZoom;
        range_Front *= this.RangeAutoZoom;

        if ((dDist_X_ViewCenter > range_Right) ||
            (dDist_Y_ViewCenter > range_Up) ||
            (dDist_Z_ViewCenter > range_Front))
        {
          _vd_Document.ActiveLayOut.ViewCenter = clViewCenter_temp;
        }

        switch (_e_View)
        {

          case eView.Crosswise:
            {
              //Punkt 1 
              gPoint pt_P1_1 = new gPoint(_CL_ExcavatorPositions.Pos_ExcavatorReference.X,
                                        _CL_ExcavatorPositions.Pos_ExcavatorReference.Y,
                                        _CL_ExcavatorPositions.Pos_ExcavatorReference.Z);

              //schaut Richtung SichtRichtung
              gPoint pt_P1_2 = new gPoint(
                  _CL_ExcavatorPositions.Pos_ExcavatorReference.X + 10.0 * Math.Cos(aldenorGeo.Grad2Rad(_d_Rotation)),
                  _CL_ExcavatorPositions.Pos_ExcavatorReference.Y + 10.0 * Math.Sin(aldenorGeo.Grad2Rad(_d_Rotation)),
                  _CL_ExcavatorPositions.Pos_ExcavatorReference.Z);

              //schaut nach oben Z-Richtung von 1
              gPoint pt_P1_3 = new gPoint(
                  _CL_ExcavatorPositions.Pos_ExcavatorReference.X,
                  _CL_ExcavatorPositions.Pos_ExcavatorReference.Y,
                  _CL_ExcavatorPositions.Pos_ExcavatorReference.Z + 10.0);

              _vd_Document.World2ViewMatrix.SetFrom(pt_P1_1, new Vector(pt_P1_1, pt_P1_2), new Vector(pt_P1_1, pt_P1_3));

              break;
            }
          case eView.Top_Forward:
            break;
          default:
            {
              m_CLPnt_UL = new gPoint(clViewCenter_temp.x + this.m_clViewRangeMin.X,
                                    clViewCenter_temp.y + this.m_clViewRangeMin.Y,
                                    clViewCenter_temp.z + this.m_clViewRangeMin.Z);
              m_CLPnt_OR = new gPoint(clViewCenter_temp.x + this.m_clViewRangeMax.X,
                                    clViewCenter_temp.y + this.m_clViewRangeMax.Y,
                                    clViewCenter_temp.z + this.m_clViewRangeMax.Z);
              break;

            }
        }
      }
    }


    /// <summary>
    /// Positions the camera for the current excavator pose. Top recentres in X and Y and resets the
    /// matrix to identity. Top_Forward turns the view with the excavator and moves the centre ahead
    /// of the rotation centre. Crosswise and Lengthwise build a matrix looking across or along the
    /// rotation and enable a clip slab on viewport 0 or 1.
    /// </summary>
    public void Update_View(double _d_Rotation, eView _e_View, bool _b_AutoZoomCenter,
                                obmenoExcavatorPositions _CL_ExcavatorPositions,
                                VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      gPoint pt_P1_1 = new gPoint();
      gPoint pt_P1_2 = new gPoint();
      gPoint pt_P1_3 = new gPoint();

      gPoint clViewCenter, clViewCenter_View;

      switch (_e_View)
		{
			case eView.Top:
				if (_b_AutoZoomCenter)
				{
					// Distanz vom alten ViewCenter zum neuen
					double dDist_X_ViewCenter = Math.Abs(_vd_Document.ViewCenter.x - _CL_ExcavatorPositions.Pos_ExcavatorReference.X);
					double dDist_Y_ViewCenter = Math.Abs(_vd_Document.ViewCenter.y - _CL_ExcavatorPositions.Pos_ExcavatorReference.Y);

					// Halber ViewBereich
					double dHalfvSize = (_vd_Document.ViewSize * 0.5);

					double range_Up = dHalfvSize;
					double range_Right = dHalfvSize;

					// Margins depend on the aspect ratio. For a 1600×800 display, ViewSize 20 and
					// RangeAutoZoom 0.8: half is 10, range_Up is 8, and range_Right is 10·2 − (10
					// − 8) = 18, so both directions keep the same 2-unit margin. For 800×1600,
					// range_Right is 10·0.5·0.8 = 4 and range_Up is 8.
					if (_vd_Document.ActionLayout.DisplayWidth > _vd_Document.ActionLayout.DisplayHeight)
					{
						range_Up *= RangeAutoZoom;
						range_Right *= (_vd_Document.ActionLayout.DisplayWidth / (double)_vd_Document.ActionLayout.DisplayHeight);
						range_Right -= (dHalfvSize - range_Up);
					}
					else
					{
						range_Right *= (_vd_Document.ActionLayout.DisplayWidth / (double)_vd_Document.ActionLayout.DisplayHeight) * RangeAutoZoom;
						range_Up *= RangeAutoZoom;
					}

					// Recentres on X and Y only, keeping the old centre's Z.
					if ((dDist_X_ViewCenter > range_Right) || (dDist_Y_ViewCenter > range_Up))
					{
						gPoint ptCenter = new gPoint(_CL_ExcavatorPositions.Pos_ExcavatorReference.X,
													_CL_ExcavatorPositions.Pos_ExcavatorReference.Y,
													_vd_Document.ViewCenter.z);
						_vd_Document.ViewCenter = ptCenter;
					}
				}

				// Plain top view in world coordinates: zero offset and identity matrix.
				_vd_Document.World2ViewMatrix.Offset.SetValue(0.0, 0.0, 0.0);
				_vd_Document.World2ViewMatrix.IdentityMatrix();
				break;
			case eView.Top_Forward:
				// Neue Ansicht berechnen
				Point3D pt_temp = new Point3D(_CL_ExcavatorPositions.RotationCenter.Position_Global);

				// The axis directions are built from 90° − rotation and 180° − rotation, converted
				// from degrees, so they stay 90° apart and turn with the excavator. A rotation of
				// 0 gives 90° and 180°.
				Vector clXDir = new Vector(aldenorGeo.Grad2Rad(90 - _d_Rotation));

				Vector clYDir = new Vector(aldenorGeo.Grad2Rad(180 - _d_Rotation));

				_vd_Document.World2ViewMatrix.Xdir = clXDir;
				_vd_Document.World2ViewMatrix.Ydir = clYDir;


				gPoint clViewCenter_Temp = _vd_Document.ViewCenter;
				double vSize_temp = _vd_Document.ViewSize;

				// The centre lies ahead of the rotation centre along 90° − rotation, at half the
				// view size plus the internal offset minus the toggled offset. With ViewSize 20,
				// internal offset 0 and toggle 7.0 that is 3 units; with a toggle of 1.5 it is
				// 8.5. Transformed into view coordinates, it becomes the new ViewCenter.
				pt_temp.AddOffset2D_RiWklGrad(90 - _d_Rotation, (vSize_temp * .5) + m_dInternalTopForwardOffsetY - this.m_dTopForwardOffsetY);

				gPoint pt_1 = new gPoint(pt_temp.X, pt_temp.Y, pt_temp.Z);
				gPoint clViewCenter_temp = _vd_Document.World2ViewMatrix.Transform(pt_1);

				if (_b_AutoZoomCenter)
				{
					gPoint pt_2 = new gPoint(_CL_ExcavatorPositions.Pos_ExcavatorReference.X,
																 _CL_ExcavatorPositions.Pos_ExcavatorReference.Y,
																 _CL_ExcavatorPositions.Pos_ExcavatorReference.Z);

					gPoint clCenter = _vd_Document.World2ViewMatrix.Transform(pt_2);

					// vSize_temp now holds the vertical view-space distance between the planned
					// centre and the excavator reference.
					vSize_temp = (clViewCenter_temp.y - clCenter.y);

					// Halber ViewBereich
					double dHalfvSize = (_vd_Document.ViewSize * 0.5);

					double range_Up = dHalfvSize;
					double range_Right = dHalfvSize;

					if (_vd_Document.ActionLayout.DisplayWidth > _vd_Document.ActionLayout.DisplayHeight)
					{
						range_Up *= RangeAutoZoom;
						range_Right *= (_vd_Document.ActionLayout.DisplayWidth / (double)_vd_Document.ActionLayout.DisplayHeight);
						range_Right -= (dHalfvSize - range_Up);
					}
					else
					{
						range_Right *= (_vd_Document.ActionLayout.DisplayWidth / (double)_vd_Document.ActionLayout.DisplayHeight) * RangeAutoZoom;
						range_Up *= RangeAutoZoom;
					}

					// If the reference is farther than range_Up from the planned centre, the
					// internal offset moves 2 units against the sign of that distance and the
					// centre is recomputed once. For example, a distance of +9 with range_Up 8
					// lowers the offset by 2, so larger drifts are corrected over several calls.
					if (Math.Abs(vSize_temp) > range_Up)
					{
						m_dInternalTopForwardOffsetY -= (2.0 * Math.Sign(vSize_temp));

						pt_temp.Set(_CL_ExcavatorPositions.RotationCenter.Position_Global);
						vSize_temp = _vd_Document.ViewSize;
						pt_temp.AddOffset2D_RiWklGrad(90 - _d_Rotation, (vSize_temp * .5) + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);

						pt_1 = new gPoint(pt_temp.X, pt_temp.Y, pt_temp.Z);
						clViewCenter_temp = _vd_Document.World2ViewMatrix.Transform(pt_1);
					}
				}
				_vd_Document.ViewCenter = clViewCenter_temp;
				break;
			case eView.Crosswise:

				// The camera looks from the rotation centre toward a point 10 units along the
				// normalised rotation, with a point 10 units above as the up direction. SetFrom
				// builds the matrix from that origin and the two vectors.
				double Rotation = obmeno.Util.AngleHelper.NormalizeAngle(_d_Rotation, 0.0);

				//Punkt 1 Rotation des Baggers
				Point3D pt = new Point3D(_CL_ExcavatorPositions.RotationCenter.Position_Global);
				pt_P1_1.SetValue(pt.X, pt.Y, pt.Z);

				//schaut Richtung Bagger
				pt_P1_2.SetValue(pt.X + 10.0 * Math.Cos(aldenorGeo.Angle2Rad(Rotation, eAldenorUnitAngle.Radian)),
								 pt.Y + 10.0 * Math.Sin(aldenorGeo.Angle2Rad(Rotation, eAldenorUnitAngle.Radian)),
								 pt.Z);

				//schaut nach oben Z-Richtung von 1
				pt_P1_3.SetValue(pt.X,
								 pt.Y,
								 pt.Z + 10.0);

				_vd_Document.World2ViewMatrix.SetFrom(pt_P1_1, new Vector(pt_P1_1, pt_P1_2), new Vector(pt_P1_1, pt_P1_3));

				// The clip direction is the rotation plus π/2, wrapped once if it exceeds 2π; for
				// example, 3π/2 + 0.1 becomes 0.1. ClipView then places FRONT and BACK planes 5
				// units either side of the rotation centre on viewport 0.
				double dAngle = aldenorGeo.Angle2Rad(_d_Rotation, eAldenorUnitAngle.Radian);
				dAngle += (Math.PI / 2.0);
				if (dAngle > (2.0 * Math.PI)) dAngle -= 2.0 * Math.PI;

				ClipView(_CL_ExcavatorPositions.RotationCenter.Position_Global, dAngle, 5.0, 5.0, 0, _vd_Document);
				break;
			case eView.Lengthwise:

				// Looks along rotation − π/2 from the excavator reference, again with Z as up.
				double dAngle2 = aldenorGeo.Angle2Rad(_d_Rotation, eAldenorUnitAngle.Radian);
				dAngle2 -= (Math.PI / 2.0);

				//Punkt 1 
				pt_P1_1.SetValue(_CL_ExcavatorPositions.Pos_ExcavatorReference.X,
								 _CL_ExcavatorPositions.Pos_ExcavatorReference.Y,
								 _CL_ExcavatorPositions.Pos_ExcavatorReference.Z);

				//schaut Richtung SichtRichtung
				pt_P1_2.SetValue(
					_CL_ExcavatorPositions.Pos_ExcavatorReference.X + 10.0 * Math.Cos(dAngle2),
					_CL_ExcavatorPositions.Pos_ExcavatorReference.Y + 10.0 * Math.Sin(dAngle2),
					_CL_ExcavatorPositions.Pos_ExcavatorReference.Z);

				//schaut nach oben Z-Richtung von 1
				pt_P1_3.SetValue(
					_CL_ExcavatorPositions.Pos_ExcavatorReference.X,
					_CL_ExcavatorPositions.Pos_ExcavatorReference.Y,
					_CL_ExcavatorPositions.Pos_ExcavatorReference.Z + 10.0);

				_vd_Document.World2ViewMatrix.SetFrom(pt_P1_1, new Vector(pt_P1_1, pt_P1_2), new Vector(pt_P1_1, pt_P1_3));

				//ClipView
				double dAngle2_1 = aldenorGeo.Angle2Rad(_d_Rotation, eAldenorUnitAngle.Radian);

				// Turning a copy of the reference by −rotation about the rotation centre makes its
				// X offset from the centre, dRefLocal, equal to its distance along the rotation
				// direction.
				Point3D clFor = new Point3D(_CL_ExcavatorPositions.Pos_ExcavatorReference);
				aldenorGeo.Rotate(clFor, _CL_ExcavatorPositions.RotationCenter.Position_Global, -dAngle2_1);

				double dRefLocal = clFor.X - _CL_ExcavatorPositions.RotationCenter.Position_Global.X;

				// The slab is centred on the reference. With dRefLocal 8, FRONT sits 13 units out
				// and BACK, with distance −3, sits 3 units out along the rotation, leaving the
				// band from 3 to 13 around the reference at 8.
				ClipView(_CL_ExcavatorPositions.RotationCenter.Position_Global, dAngle2_1, dRefLocal + 5.0, -dRefLocal + 5.0, 1, _vd_Document);
				break;
		}

			//Bereiche neu berechnen

			clViewCenter = new gPoint(_CL_ExcavatorPositions.Pos_ExcavatorReference.X, _CL_ExcavatorPositions.Pos_ExcavatorReference.Y, _CL_ExcavatorPositions.Pos_ExcavatorReference.Z);
			clViewCenter_View = _vd_Document.ActiveLayOut.World2ViewMatrix.Transform(clViewCenter);

			m_CLPnt_UL = new gPoint(clViewCenter_View.x + this.m_clViewRangeMin.X,
									clViewCenter_View.y + this.m_clViewRangeMin.Y,
									clViewCenter_View.z + this.m_clViewRangeMin.Z);

			m_CLPnt_OR = new gPoint(clViewCenter_View.x + this.m_clViewRangeMax.X,
									clViewCenter_View.y + this.m_clViewRangeMax.Y,
									clViewCenter_View.z + this.m_clViewRangeMax.Z);
		}
    /// <summary>
    /// Disables the FRONT and BACK clip sections without deleting them. A non-negative index in a
    /// split layout addresses that viewport of the layout from m_cl_ViewStatus, so the index must
    /// exist. Otherwise the active layout's own sections are used. Sections that do not exist are
    /// skipped.
    /// </summary>
    internal void ClipViewOff(int nViewPortID,
                                  VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      if ((_vd_Document.ActiveLayOut is vdLayoutSplit) &&
        (nViewPortID >= 0))
      {
        vdLayoutSplit layout = m_cl_ViewStatus.GetMultiViewLayout( _vd_Document);

        vdViewport vport = (vdViewport)layout.Entities[nViewPortID];
        vdSectionClip sec;
        //disable front clip.
        sec = vport.Sections.FindName("FRONT");
        if (sec != null)
        {
          sec.Enable = false;
        }

        //disable back clip.
        sec = vport.Sections.FindName("BACK");
        if (sec != null)
        {
          sec.Enable = false;
        }
      }
      else
      {
        vdLayout layout = _vd_Document.ActiveLayOut;
        vdSectionClip sec;

        sec = layout.Sections.FindName("FRONT");
        if (sec != null)
        {
          sec.Enable = false;
        }
        sec = layout.Sections.FindName("BACK");
        if (sec != null)
        {
          sec.Enable = false;
        }
      }
    }

    /// <summary>
    /// Reuses or creates FRONT and BACK clip sections on the given viewport (split layout and index
    /// ≥ 0) or on the active layout, then enables them. FRONT lies dDistanceFront along dRotation
    /// from the base point, and BACK lies dDistanceBack the opposite way, both at the base point's
    /// height.
    /// </summary>
    internal void ClipView(Point3D clBasepoint, double dRotation, double dDistanceFront, double dDistanceBack, int nViewPortID,
                                VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      gPoint clPoint = new gPoint();
      gPoint clPoint0 = new gPoint();
      Vector clFrontDirection = new Vector();
      Vector clBackDirection = new Vector();
      vdSectionClip frontClip, backClip;
      vdViewport vport = null;
      vdLayout layout = _vd_Document.ActiveLayOut;

      bool bMultiViewport = ((_vd_Document.ActiveLayOut is vdLayoutSplit) && (nViewPortID >= 0));

      if (bMultiViewport) vport = (vdViewport)((vdLayoutSplit)_vd_Document.ActiveLayOut).Entities[nViewPortID];

      clPoint0 = new gPoint(clBasepoint.X,
                              clBasepoint.Y,
                              clBasepoint.Z);

      clPoint = new gPoint(clBasepoint.X + dDistanceFront * Math.Cos(dRotation),
                              clBasepoint.Y + dDistanceFront * Math.Sin(dRotation),
                              clBasepoint.Z);

      clFrontDirection.CalculateFrom2Points(clPoint, clPoint0);

      if (bMultiViewport)
      {
        frontClip = vport.Sections.FindName("FRONT");
        if (frontClip == null) frontClip = vport.Sections.Add("FRONT");
      }
      else
      {
        frontClip = layout.Sections.FindName("FRONT");
        if (frontClip == null) frontClip = layout.Sections.Add("FRONT");
      }

      frontClip.OriginPoint = clPoint;
      frontClip.Direction = clFrontDirection;
      frontClip.Enable = true;

      clPoint = new gPoint(clBasepoint.X - dDistanceBack * Math.Cos(dRotation),
                                      clBasepoint.Y - dDistanceBack * Math.Sin(dRotation),
                                      clBasepoint.Z);

      //eAuslegung Back == Radiusrichtung vom Bagger
      if (dDistanceBack > 0.0)
        clBackDirection.CalculateFrom2Points(clPoint, clPoint0);
      else //eAuslegung Back == -Radiusrichtung vom Bagger
        clBackDirection.CalculateFrom2Points(clPoint0, clPoint);

      if (bMultiViewport)
      {
        backClip = vport.Sections.FindName("BACK");
        if (backClip == null) backClip = vport.Sections.Add("BACK");
      }
      else
      {
        backClip = layout.Sections.FindName("BACK");
        if (backClip == null) backClip = layout.Sections.Add("BACK");
      }

      backClip.OriginPoint = clPoint;
      backClip.Direction = clBackDirection;
      backClip.Enable = true;
    }


    /// <summary>
    /// Returns the plain enum name, or a name such as "Top_VID_1" when the active layout is split.
    /// </summary>
    private string CreateViewName(eView _eView, int nCurrentViewID, VectorDraw.Professional.vdObjects.vdDocument _vd_Document)
    {
      string sViewName = _eView.ToString();

      if ((_vd_Document.ActiveLayOut is vdLayoutSplit))
        sViewName = string.Format("{0}_VID_{1}", _eView, nCurrentViewID);

      return (sViewName);
    }
    #region "VData-Verwaltung"
    /// <summary>
    /// Linear scans that compare ViewName with the plain enum name; the first match wins.
    /// </summary>
    public bool ExistVdView(eView _e_View)
    {
      for (int i = 0; i < m_alViews.Count; i++)
      {
        if (m_alViews[i].ViewName.Equals(_e_View.ToString()))
          return true;
      }
      return false;
    }
    public CL_VdView GetVdView(eView _e_View)
    {
      for (int i = 0; i < m_alViews.Count; i++)
      {
        if (m_alViews[i].ViewName.Equals(_e_View.ToString()))
          return m_alViews[i];
      }
      return null;
    }
    /// <summary>
    /// Removes only the first view with that name.
    /// </summary>
    public void ClearView(eView _eView)
    {
      for (int i = 0; i < m_alViews.Count; i++)
      {
        if (m_alViews[i].ViewName.Equals(_eView.ToString()))
        {
          m_alViews.RemoveAt(i);
          return;
        }
      }
    }
    /// <summary>
    /// Only empties the saved-view list.
    /// </summary>
    public void ResetViews()
    {
      m_alViews.Clear();
    }
    #endregion
    #endregion
    #endregion
  }
}
