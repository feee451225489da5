/*
 * Keeps the display state of an excavator drawing: whether a split multi-view layout is active,
 * how many viewports it has, which view each viewport shows, and a per-view record of which layers
 * are frozen. CL_ViewStatus owns a fixed list of CL_ViewStatusItem slots, a dictionary of layer
 * settings keyed by eView, and an origin snapshot. It applies these to a VectorDraw document,
 * either to the whole document or to one viewport of the split layout. The expected order is
 * SetDefaultDgmLayerStatesOfViews, then Initialize, which builds settings for every view in use
 * and applies the Dgm defaults; FreezeLayer calls then edit the stored settings, and
 * ChangeLayerStatusToView or UpdateLayerStatusOfAllViews push them to the drawing. The per-view
 * settings can be written to an XML file and read back.
 */
using System;
using System.Collections.Generic;
using aldenor.GEO;
using obmeno.SelectedObjects.View;

namespace obmeno.Excavator.View
{
    public class CL_ViewStatus
    {
        /// <summary>
        /// Size of the slot list built in the constructor; every loop bounded by m_nCountViews
        /// indexes that list, so the count must stay at or below this value.
        /// </summary>
        internal const int m_nMaxViews = 5;

        /// <summary>
        /// Set only by TurnMultiViewOn; when true, the viewport lookups and layer updates go
        /// through the split layout instead of the document view.
        /// </summary>
        internal bool m_bMultiViewIsOn = false;
        /// <summary>
        /// Number of leading slots of m_liViewStatus that the lookups search; SetSplitStyle derives
        /// it from the split style, while the CountViews setter writes it without any check.
        /// </summary>
        internal int m_nCountViews = 1;
        /// <summary>
        /// Used as an index into the split layout's Entities to fetch the active viewport, and
        /// refreshed from the layout in TurnMultiViewOn.
        /// </summary>
        internal int m_nActiveViewportID = 0;

        /// <summary>
        /// Style last requested through SetSplitStyle, which also sets m_nCountViews from it.
        /// </summary>
        internal VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum m_eSplitStyle = VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.UnSplitted;
        /// <summary>
        /// Style the split layout in the document was created with; TurnMultiViewOn compares it
        /// with the requested style to decide whether that layout can be reused.
        /// </summary>
        internal VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum m_eLayoutSplitStyle = VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.UnSplitted;

        /// <summary>
        /// One slot per possible viewport; the constructor gives slot i the viewport ID i, and each
        /// slot starts with the view Start_3D.
        /// </summary>
        internal List<CL_ViewStatusItem> m_liViewStatus = null;

        /// <summary>
        /// Maps each Dgm kind to its layer name; null until SetDefaultDgmLayerStatesOfViews, and a
        /// kind missing here yields an empty name in Layername.
        /// </summary>
        internal Dictionary<obmeno.SelectedObjects.View.eDgm, string> m_dicDgmLayerNames = null;

        /// <summary>
        /// Default frozen flag of a Dgm layer in one view, keyed by the pair of Dgm kind and view;
        /// a pair that is absent leaves that layer's entry untouched in
        /// RegisterDefaultsLayerStatesOfView.
        /// </summary>
        internal Dictionary<Tuple<obmeno.SelectedObjects.View.eDgm, eView>, bool> m_dicDefaultDgmLayerStateOfView = null;
        /// <summary>
        /// Current layer settings per view; FreezeLayer and the other editors only change views
        /// that already have an entry here.
        /// </summary>
        internal Dictionary<eView, obmeno.Plan.CL_gV_LayerSettings> m_dicAllCurrentLayerStates = new Dictionary<eView, Plan.CL_gV_LayerSettings>();
        /// <summary>
        /// The views that Initialize, the freeze helpers, RegisterDefaultsLayerStatesOfView and
        /// serialization iterate over.
        /// </summary>
        internal HashSet<eView> m_CurrentEnumViewsInUse = new HashSet<eView>() { eView.Start_3D, eView.Top, eView.Crosswise, eView.Lengthwise, eView.Top_Forward };

        internal bool m_bLayerStatesNoneFrozenIsOn = false;

        /// <summary>
        /// Snapshot of the document's layers taken by Initialize; ResetToOrigin does nothing while
        /// it is null.
        /// </summary>
        internal obmeno.Plan.CL_gV_LayerSettings m_clLayerSettingsOrigin = null;

        public CL_ViewStatus()
        {
            m_liViewStatus = new List<CL_ViewStatusItem>();
            for (int i = 0; i < m_nMaxViews; i++)
                m_liViewStatus.Add(new CL_ViewStatusItem(i));
        }

        public bool MultiViewIsOn
        {
            get { return m_bMultiViewIsOn; }
        }

        public VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum SplitStyle
        {
            get { return m_eSplitStyle; }
            // Assigning goes through SetSplitStyle, so CountViews follows the new style.
            set { SetSplitStyle(value); }
        }

        public int CountViews
        {
            get { return m_nCountViews; }
            set { m_nCountViews = value; }
        }

        public int ActiveViewportID
        {
            get { return m_nActiveViewportID; }
            set { m_nActiveViewportID = value; }
        }
        public bool LengthwiseViewIsOn
        {
            // Only the slots in use are checked, not a separately passed active view.
            get { return ViewIsOn(eView.Lengthwise); }
        }

        /// <summary>
        /// True only after SetDefaultDgmLayerStatesOfViews has supplied both dictionaries; the
        /// layer list and the viewport update return early otherwise.
        /// </summary>
        internal bool DgmLayerDataDefinied => m_dicDefaultDgmLayerStateOfView != null && m_dicDgmLayerNames != null;

        /// <summary>
        /// Set SplitStyle
        /// </summary>
        internal void SetSplitStyle(VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum eSplitStyle)
        {
            // Maps the split style to its viewport count, e.g. _3TopSmaller gives 3 and
            // TwoVertical gives 2; a style not listed in the switch leaves m_nCountViews as it
            // was.
            m_eSplitStyle= eSplitStyle;
            switch (m_eSplitStyle)
            {
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.UnSplitted:
                    m_nCountViews = 1;
                    break;
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.QuadratFourEqual:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.QuadratFourToRight:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.QuadratFourToLeft:
                    m_nCountViews = 4;
                    break;
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum._3RightSmaller:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum._3LeftSmaller:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum._3TopSmaller:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum._3TopBigger:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum._3LeftBigger:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum._3RightBigger:
                    m_nCountViews = 3;
                    break;
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.TwoVertical:
                case VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum.TwoHorizontal:
                    m_nCountViews = 2;
                    break;
            }
        }

        /// <summary>
        /// Multiview starten oder beenden
        /// </summary>
        public VectorDraw.Professional.vdPrimaries.vdLayoutSplit TurnMultiViewOn(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, bool bOn, VectorDraw.Professional.vdPrimaries.vdLayoutSplit.SplitStyleEnum eSplitStyle)
        {
            // An existing split layout of the same style is reused, so repeated calls do not add
            // another one to the document; one of another style is replaced.
            VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
            if (bOn)
            {
                if (clLayoutSplit != null && m_eLayoutSplitStyle != eSplitStyle)
                {
                    clVdDocument.LayOuts.RemoveItem(clLayoutSplit);
                    clLayoutSplit = null;
                }
                if (clLayoutSplit == null)
                {
                    clLayoutSplit = new VectorDraw.Professional.vdPrimaries.vdLayoutSplit(clVdDocument, "OBMENO-SplittedView", eSplitStyle);
                    clVdDocument.LayOuts.AddItem(clLayoutSplit);
                    m_eLayoutSplitStyle = eSplitStyle;
                }
                // ActiveViewportID is taken from the layout whether it was reused or newly
                // created.
                ActiveViewportID = clLayoutSplit.ActiveViewPortId;
                clVdDocument.ActiveLayOut = clLayoutSplit;
            }
            else
            {
                // Turning off switches back to the model layout but leaves the split layout in the
                // document, so a later call with the same style reuses it.
                if (clLayoutSplit != null)
                    clVdDocument.ActiveLayOut= clVdDocument.Model;
            }
            m_bMultiViewIsOn = bOn;
            // Runs in both branches, so CountViews follows eSplitStyle even when multi-view is
            // being turned off.
            SetSplitStyle(eSplitStyle);
            // Returns null when turning off and the document has no split layout.
            return clLayoutSplit;
        }

        public string Layername(obmeno.SelectedObjects.View.eDgm _eDgm)
        {
            // Returns an empty string both before the names are set and for a kind without a name;
            // callers treat a blank name as a kind to skip.
            if (m_dicDgmLayerNames == null)
                return string.Empty;
            if (!m_dicDgmLayerNames.ContainsKey(_eDgm))
                return string.Empty;
            string strName = m_dicDgmLayerNames[_eDgm];
            return strName;
        }

        public void SetDefaultDgmLayerStatesOfViews(
                        Dictionary<obmeno.SelectedObjects.View.eDgm, string> dicDgmLayerNames,
                        Dictionary<Tuple<obmeno.SelectedObjects.View.eDgm, eView>, bool> dicDgmLayerStateOfView)
        {
            // Stores the caller's dictionary objects themselves, so later changes the caller makes
            // to them are seen here.
            m_dicDgmLayerNames= dicDgmLayerNames;
            m_dicDefaultDgmLayerStateOfView = dicDgmLayerStateOfView;
        }

        /// <summary>
        ///  Prüft ob Dikt schon vorhanden, ggf. anlegen oder updaten
        /// </summary>
        public void RegisterDefaultsLayerStatesOfView(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eAktView)
        {
            // Does nothing unless the active view already has settings; past this point every view
            // in m_CurrentEnumViewsInUse is read by indexer, so each needs an entry, as Initialize
            // creates.
            if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView))
                return;
            Plan.CL_gV_LayerSettings defaultLayerSettings;

            foreach(eView eViewLayersAktuell in m_CurrentEnumViewsInUse)
            {
                defaultLayerSettings = m_dicAllCurrentLayerStates[eViewLayersAktuell];
                // SetDrawing1 is called with each view's settings before its Dgm entries are
                // updated in the loop below.
                defaultLayerSettings.SetDrawing1(clVdDocument);

                foreach (obmeno.SelectedObjects.View.eDgm eDgm in Enum.GetValues(typeof(obmeno.SelectedObjects.View.eDgm)))
                {
                    string strLayername = Layername(eDgm);
                    // Dgm kinds without a layer name and pairs without a default are skipped, so
                    // their entries keep whatever state they had.
                    if (string.IsNullOrWhiteSpace(strLayername))
                        continue;
                    Tuple<obmeno.SelectedObjects.View.eDgm, eView> keyDgmLayerState = Tuple.Create(eDgm, eViewLayersAktuell);
                    if(!m_dicDefaultDgmLayerStateOfView.ContainsKey(keyDgmLayerState))
                    {
                        continue;
                    }
                    // Makes sure the named layer exists in the document before its state is
                    // recorded.
                    if (!aldenor.VDRAW.CL_aldenorVDRAW.LayerExist(strLayername, clVdDocument))
                        aldenor.VDRAW.CL_aldenorVDRAW.GetOrCreateLayer(clVdDocument, strLayername);

                    bool bLayerFrozen = m_dicDefaultDgmLayerStateOfView[keyDgmLayerState];
                    // An existing entry only has Frozen replaced; a missing one is appended.
                    // Example: a default of true for (openGL, Top) with no entry yet adds (name,
                    // false, true, true) to the Top settings.
                    Plan.CL_gV_LayerState obmenoLayerState = defaultLayerSettings.Find(o => o.LayerName.Equals(strLayername));
                    if (obmenoLayerState != null)
                        obmenoLayerState.Frozen = bLayerFrozen;
                    else
                    {
                        obmenoLayerState = new Plan.CL_gV_LayerState(strLayername, false, bLayerFrozen, true);
                        defaultLayerSettings.Add(obmenoLayerState);
                    }
                }
            }
            // sich ändernder Layerstand soll erhalten belieben, daher darf in m_dicAllCurrentLayerStates des aktiven Fensters
            //  nur einmalig mit dem Sollzustand überschrieben werden
            defaultLayerSettings = m_dicAllCurrentLayerStates[eAktView];
            // This is the last SetDrawing1 call, so the active view's settings are the ones passed
            // to the document after all views were processed.
            defaultLayerSettings.SetDrawing1(clVdDocument);
        }

        internal void Initialize(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eAktView, bool bSaveOrigin)
        {
            // With bSaveOrigin false, a snapshot is taken only when none exists yet, so an earlier
            // origin is kept.
            if (bSaveOrigin || m_clLayerSettingsOrigin == null)
                m_clLayerSettingsOrigin = new Plan.CL_gV_LayerSettings(clVdDocument);

            Plan.CL_gV_LayerSettings activLayerSettings;
            // Each view in use gets a fresh settings object read from the document, replacing
            // whatever was stored for it, so all views start from the same current layer state
            // before the defaults are applied.
            foreach (eView eViewLayersAktuell in m_CurrentEnumViewsInUse)
            {
                activLayerSettings = new Plan.CL_gV_LayerSettings(clVdDocument);
                m_dicAllCurrentLayerStates[eViewLayersAktuell] = activLayerSettings;
            }
            // Called only after every view in use has an entry, which
            // RegisterDefaultsLayerStatesOfView needs.
            RegisterDefaultsLayerStatesOfView(clVdDocument, eAktView);
        }

        public Plan.CL_gV_LayerSettings CurrentLayerStates(eView eAktView)
        {
            // Returns null for a view without settings; otherwise the stored object itself, so
            // changes the caller makes to it change the stored state.
            if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView))
                return null;
            return m_dicAllCurrentLayerStates[eAktView];
        }

        /// <summary>
        /// Aktuellen Layerstand irgendwo merken und den Startlayerstand setzen
        /// </summary>
        public void Initialize(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eAktView)
        {
            // Always takes a new origin snapshot, unlike the internal overload with false.
            Initialize(clVdDocument, eAktView, true);
        }


        /// <summary>
        /// Original LayerState wiederherstellen, z.B. ChangeView zuruecksetzen
        /// </summary>
        public void ResetToOrigin(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eAktView)
        {
            // Works only after Initialize has taken an origin snapshot.
            if (m_clLayerSettingsOrigin == null)
                return;
            // The origin is replaced by a snapshot of the document as it is now and passed to
            // SetDrawing1; then every view's settings are rebuilt from the document, with this
            // origin kept because bSaveOrigin is false.
            m_clLayerSettingsOrigin = new Plan.CL_gV_LayerSettings(clVdDocument);
            m_clLayerSettingsOrigin.SetDrawing1(clVdDocument);

            Initialize(clVdDocument, eAktView, false);
        }

        /// <summary>
        /// Aktuellen LayerStand je View merken 
        /// in der Dikt m_dicAllCurrentLayerStates aktualisieren.
        /// </summary>
        public void SaveLayerState(eView eAktView, Plan.CL_gV_LayerSettings clLayerStates)
        {
            // A clone of the given settings is stored rather than the caller's object, and an
            // existing entry for the view is replaced.
            if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView))
                m_dicAllCurrentLayerStates.Add(eAktView, clLayerStates.Clone());
            else
                m_dicAllCurrentLayerStates[eAktView] = clLayerStates.Clone();
        }
        public void SaveLayerState(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eAktView)
        {
            // Captures the document's present layers as this view's state.
            Plan.CL_gV_LayerSettings clLayerStates = new Plan.CL_gV_LayerSettings(clVdDocument);
            SaveLayerState(eAktView, clLayerStates);
        }

        /// <summary>
        /// Ist Ansicht im SplitView
        /// </summary>
        public bool ViewIsOn(eView eViewToCheck, eView eAktView)
        {
            // The active view counts as shown even when no slot holds it; otherwise only the first
            // m_nCountViews slots are checked.
            if (eAktView == eViewToCheck)
                return true;

            for (int i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_eAktView == eViewToCheck)
                    return true;
            }
            return false;
        }

        public bool ViewIsOn(eView eViewToCheck)
        {
            for (int i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_eAktView == eViewToCheck)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// View-Status zur VievPortID in View-Status-Array suchen
        /// </summary>
        public CL_ViewStatusItem ViewStatusItem(int nViewPortID)
        {
            // Only the first m_nCountViews slots are searched, so an ID held by a later slot gives
            // null; e.g. with 2 views, ID 3 gives null.
            for (int i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID == nViewPortID)
                    return m_liViewStatus[i];
            }
            return null;
        }

        /// <summary>
        /// AlternateView zur VievPortID in View-Status-Array suchen
        /// </summary>
        public CL_ViewStatusItem AlternateViewStatusItem(int nViewPortID)
        {
            // Returns the first slot in use whose ID differs: with 2 views, ID 0 gives slot 1 and
            // ID 1 gives slot 0; with one view whose ID matches, null.
            for (int i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID != nViewPortID)
                    return m_liViewStatus[i];
            }
            return null;
        }

        /// <summary>
        /// View-Status zur VievPortID holen
        /// </summary>
        public eView ViewStatusItem_CurrentView(int nViewPortID)
        {
            // Same search as ViewStatusItem, returning eView.Unkown instead of null when nothing
            // matches.
            for (int i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID == nViewPortID)
                    return m_liViewStatus[i].m_eAktView;
            }
            return eView.Unkown;
        }

        /// <summary>
        /// AlternateView-Status zur VievPortID holen
        /// </summary>
        public eView AlternateViewStatusItem_CurrentView(int nViewPortID)
        {
            // Same search as AlternateViewStatusItem, returning eView.Unkown when no other slot is
            // in use.
            for (int i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID != nViewPortID)
                    return m_liViewStatus[i].m_eAktView;
            }
            return eView.Unkown;
        }

        /// <summary>
        /// MultiView Layout holen
        /// </summary>
        public VectorDraw.Professional.vdPrimaries.vdLayoutSplit GetMultiViewLayout(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayoutSplit = null;
            // Returns the first split layout in the document's layout list, or null when there is
            // none.
            for (int i = 0; i < clVdDocument.LayOuts.Count; i++)
            {
                if (clVdDocument.LayOuts[i] is VectorDraw.Professional.vdPrimaries.vdLayoutSplit)
                {
                    clLayoutSplit = ((VectorDraw.Professional.vdPrimaries.vdLayoutSplit)clVdDocument.LayOuts[i]);
                    break;
                }
            }
            return clLayoutSplit;
        }

        /// <summary>
        /// Position in Active-Viewport
        /// </summary>
        public bool PositionInActiveViewport(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, VectorDraw.Professional.Control.VectorDrawBaseControl vdBaseControl, int nX, int nY, bool bOnScreen)
        {
            // Stays true when multi-view is on but no split layout exists, so every position
            // counts as inside then.
            bool bInViewport = true;
            // Outside multi-view the whole client area of the control, starting at (0,0), counts
            // as the viewport.
            System.Drawing.Rectangle clViewportRect = new System.Drawing.Rectangle(System.Drawing.Point.Empty, vdBaseControl.Size);

            // lokaler Viewport-Rectangle
            if (m_bMultiViewIsOn)
            {
                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                if (clLayoutSplit == null)
                    return bInViewport;
                // The active viewport ID is used directly as an index into the layout's entities.
                VectorDraw.Professional.vdFigures.vdViewport clViewport = (VectorDraw.Professional.vdFigures.vdViewport)clLayoutSplit.Entities[m_nActiveViewportID];

                VectorDraw.Geometry.Box viewportBoundBox = clViewport.BoundingBox;
                VectorDraw.Geometry.gPoint viewportLowRight = viewportBoundBox.LowerRight;
                VectorDraw.Geometry.gPoint viewportUpLeft = viewportBoundBox.UpperLeft;

                // The viewport corners go from world to view coordinates and then, through the
                // inverted pixel-to-view matrix, to control pixels.
                VectorDraw.Geometry.Matrix moPixel = clVdDocument.ActiveLayOut.Pixel2ViewMatrix.GetInvertion();
                VectorDraw.Geometry.Matrix moWorld = clVdDocument.ActiveLayOut.World2ViewMatrix;
                viewportUpLeft = moWorld.Transform(viewportUpLeft);
                viewportUpLeft = moPixel.Transform(viewportUpLeft);
                viewportLowRight = moWorld.Transform(viewportLowRight);
                viewportLowRight = moPixel.Transform(viewportLowRight);

                // Width and height are the differences of the converted corners, truncated to
                // whole pixels.
                clViewportRect = new System.Drawing.Rectangle(new System.Drawing.Point((int)viewportUpLeft.x, (int)viewportUpLeft.y), new System.Drawing.Size((int)(viewportLowRight.x - viewportUpLeft.x), (int)(viewportLowRight.y - viewportUpLeft.y)));
            }

            System.Drawing.Rectangle clRect = clViewportRect;
            // Converts to screen coordinates so nX and nY can be screen positions; otherwise they
            // are read as control-relative.
            if (bOnScreen)
                clRect = vdBaseControl.RectangleToScreen(clViewportRect);

            // Both edges are inclusive: for a rectangle at X 10 with width 100, any nX from 10 to
            // 110 counts as inside.
            bInViewport = ((clRect.Location.X <= nX && nX <= (clRect.Location.X + (clRect.Width))) &&
                            (clRect.Location.Y <= nY && nY <= (clRect.Location.Y + (clRect.Height))));
            return bInViewport;
        }

        /// <summary>
        /// Get Mittelpunkt Viewort
        /// </summary>
        public Point3D CenterPointOfActiveViewport(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            VectorDraw.Geometry.gPoint pvdPoint;
            if (m_bMultiViewIsOn)
            {
                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                // Returns null when multi-view is on but the document has no split layout.
                if (clLayoutSplit == null)
                    return null;

                VectorDraw.Professional.vdFigures.vdViewport clViewport = (VectorDraw.Professional.vdFigures.vdViewport)clLayoutSplit.Entities[m_nActiveViewportID];
                // In multi-view the center is taken from the active viewport itself.
                return aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D(clViewport.Center);
            }
            else
            {
                // Without multi-view the document's view center is converted from view to world
                // coordinates.
                VectorDraw.Geometry.Matrix moWorld = clVdDocument.View2WorldMatrix;
                pvdPoint = moWorld.Transform(clVdDocument.ViewCenter);

                return aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D(pvdPoint);
            }
        }

        public List<Tuple<string, bool>> GetLayerVisibilityList(eView eAktView)
        {
            // Always returns a list, empty when the view has no settings or the Dgm data is not
            // defined.
            List<Tuple<string, bool>> KeyValueList = new List<Tuple<string, bool>>();

            if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView))
                return KeyValueList;
            if (!DgmLayerDataDefinied)
                return KeyValueList;

            Plan.CL_gV_LayerSettings clLayerSettings = m_dicAllCurrentLayerStates[eAktView];
            if (clLayerSettings == null)
                return KeyValueList;
            foreach(Plan.CL_gV_LayerState clLayerState in clLayerSettings)
            {
                // The flag in each pair is the layer's Frozen value, so true means frozen in that
                // view.
                KeyValueList.Add(Tuple.Create(clLayerState.LayerName, clLayerState.Frozen));
            }
            return KeyValueList;
        }



        #region Private Functions
        /// <summary>
        /// Layer name, visible, Fhasenname  ->Ansicht  Dikt<eLayerName, eView><visible, Fhasenname> lege dikt an
        /// </summary>
        internal void ChangeLayerStatusToView(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eNewView, VectorDraw.Professional.vdFigures.vdViewport clViewPort)
        {
            // Returns early until both Dgm dictionaries are set or while the view has no stored
            // settings.
            if (!DgmLayerDataDefinied)
                return;
            if (!m_dicAllCurrentLayerStates.ContainsKey(eNewView))
                return;
            Plan.CL_gV_LayerSettings tupleLayerSettings = m_dicAllCurrentLayerStates[eNewView];

            // ist keine Multiview-viewPort
            if (clViewPort == null)
            {
                // With no viewport, the settings are passed to the document through SetDrawing1.
                tupleLayerSettings.SetDrawing1(clVdDocument);
            }
            else
            {
                // Both lists are cleared and the viewport is switched to frozen-layer logic, so
                // only the frozen names added below decide what this viewport hides; the visible
                // list stays empty.
                clViewPort.VisibleLayerList.RemoveAll();
                clViewPort.FrozenLayerList.RemoveAll();
                clViewPort.IgnoreFrozenLayers = false;
                clViewPort.ViewportVisibilityLogic = VectorDraw.Professional.vdFigures.vdViewport.ViewportVisibilityLogicFlag.FrozenLayer;
                foreach (Plan.CL_gV_LayerState obmenoLayerState in tupleLayerSettings)
                {
                    if (obmenoLayerState.Frozen)
                        clViewPort.FrozenLayerList.Add(obmenoLayerState.LayerName);
                }
                // Invalidate and Update make the viewport pick up the new frozen list.
                clViewPort.Invalidate();
                clViewPort.Update();
            }
        }

        public void ChangeLayerStatusToView(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eNewView)
        {
            VectorDraw.Professional.vdFigures.vdViewport clViewPort = null;
            // In multi-view the active viewport is taken by index from the split layout; otherwise
            // null selects the document-wide path.
            if (MultiViewIsOn)
            {
                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                clViewPort = (VectorDraw.Professional.vdFigures.vdViewport)clLayoutSplit.Entities[m_nActiveViewportID];
            }
            ChangeLayerStatusToView(clVdDocument, eNewView, clViewPort);
        }

        public void UpdateLayerStatusOfAllViews(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eNewView)
        {
            VectorDraw.Professional.vdFigures.vdViewport clViewPort = null;
            if (MultiViewIsOn)
            {
                VectorDraw.Professional.vdPrimaries.vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                // Each slot in use gets the settings of the view it shows, so eNewView is only
                // used outside multi-view.
                for (int i = 0; i < m_nCountViews; i++)
                {
                    clViewPort = (VectorDraw.Professional.vdFigures.vdViewport)clLayoutSplit.Entities[m_liViewStatus[i].m_nViewPortID];

                    ChangeLayerStatusToView(clVdDocument, m_liViewStatus[i].m_eAktView, clViewPort);
                }
            }
            else
                ChangeLayerStatusToView(clVdDocument, eNewView, clViewPort);
            // A single redraw follows after all viewports have been updated.
            clVdDocument.Redraw(true);
        }
        #endregion

        #region public Freeze/UnFreeze
        /// <summary>
        /// Layer je View auf Frozen bzw. UnFrozen setzen.
        /// </summary>
        /// <param name="csLayer">Name Layer der auf Frozen gesetzt werden soll.</param>
        public void FreezeLayer(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, eView eCurrentView, string csLayer, bool bFrozen)
        {
            // Views without stored settings are left unchanged.
            if (!m_dicAllCurrentLayerStates.ContainsKey(eCurrentView))
                return;
            Plan.CL_gV_LayerSettings tupleLayerSettings = m_dicAllCurrentLayerStates[eCurrentView];

            // A trailing "*" makes the name a prefix: "DGM_*" changes every stored entry whose
            // name starts with "DGM_". This branch only edits entries already present and does not
            // use the document.
            if (csLayer.EndsWith("*"))
            {
                String csGroupName = csLayer.Substring(0, csLayer.Length - 1);
                List<Plan.CL_gV_LayerState> lsLayerStates = tupleLayerSettings.FindAll(o => o.LayerName.StartsWith(csGroupName));
                foreach(Plan.CL_gV_LayerState clLayerState in lsLayerStates)
                {
                    clLayerState.Frozen = bFrozen;
                }
            }
            else
            {
                // A plain name needs a document: a missing layer is created in it, then the view's
                // entry is updated or a new one appended.
                if (clVdDocument == null)
                    return;
                if (clVdDocument.Layers.FindName(csLayer) == null)
                    clVdDocument.Layers.Add(csLayer);
                Plan.CL_gV_LayerState obmenoLayerState = tupleLayerSettings.Find(o => o.LayerName.Equals(csLayer));
                if (obmenoLayerState != null)
                    obmenoLayerState.Frozen = bFrozen;
                else
                {
                    obmenoLayerState = new Plan.CL_gV_LayerState(csLayer, false, bFrozen, true);
                    tupleLayerSettings.Add(obmenoLayerState);
                }
            }
        }

        /// <summary>
        /// Layer in allen View-"Darstellungen" auf Frozen bzw. UnFrozen setzen.
        /// </summary>
        public void FreezeLayerInAllViews(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string csLayer, bool bFrozen)
        {
            // Only views in use are changed, and FreezeLayer skips any of them without stored
            // settings.
            foreach (eView eCurrentView in m_CurrentEnumViewsInUse)
            {
                FreezeLayer(clVdDocument, eCurrentView, csLayer, bFrozen);
            }
        }

        /// <summary>
        /// Dgm Layer je View auf sichtbar bzw. unsichtbar setzen
        /// </summary>
        public void FreezeLayerInAllViews(
                                VectorDraw.Professional.vdObjects.vdDocument clVdDocument
                              , obmeno.SelectedObjects.View.eDgm _eDgm
                              , bool bFreeze)
        {
            string strLayername = Layername(_eDgm);
            if (string.IsNullOrWhiteSpace(strLayername))
                return;
            foreach(eView eView in m_CurrentEnumViewsInUse)
            {
                bool bFreezeLocal = bFreeze;
                // Only Start_3D takes the requested flag; every other view in use gets the layer
                // frozen. Example: bFreeze false unfreezes it in Start_3D and freezes it in Top,
                // Crosswise, Lengthwise and Top_Forward.
                if(eView != eView.Start_3D)
                    bFreezeLocal = true;
                FreezeLayer(clVdDocument, eView, strLayername, bFreezeLocal);
            }
        }


        /// <summary>
        /// Den (Open)GLWidget Layer der aktuellen Sicht auffrieren alle anderen Ansichten unfreezen
        /// </summary>
        public void SetVisibilityOfDgmLayersInAllViews(VectorDraw.Professional.vdObjects.vdDocument clVdDocument
                                                                       , obmeno.SelectedObjects.View.eDgm _eDgm
                                                                       , bool bVisible)
        {
            bool bWantFrozen = !bVisible;
            // Each of the four Dgm kinds is frozen in all views, except the chosen one, which gets
            // !bVisible in Start_3D. Example: root with bVisible true leaves only root unfrozen,
            // and only in Start_3D; a kind outside these four freezes all of them.
            FreezeLayerInAllViews(clVdDocument, obmeno.SelectedObjects.View.eDgm.openGL, _eDgm == obmeno.SelectedObjects.View.eDgm.openGL ? bWantFrozen : true);
            FreezeLayerInAllViews(clVdDocument, obmeno.SelectedObjects.View.eDgm.root, _eDgm == obmeno.SelectedObjects.View.eDgm.root ? bWantFrozen : true);
            FreezeLayerInAllViews(clVdDocument, obmeno.SelectedObjects.View.eDgm.cmponnt, _eDgm == obmeno.SelectedObjects.View.eDgm.cmponnt ? bWantFrozen : true);
            FreezeLayerInAllViews(clVdDocument, obmeno.SelectedObjects.View.eDgm.excvtr, _eDgm == obmeno.SelectedObjects.View.eDgm.excvtr ? bWantFrozen : true);
        }
        #endregion

        #region serialize
        /// <summary>
        /// One dictionary entry turned into a key and value pair, so the per-view settings can be
        /// handed to the XML helper as a list.
        /// </summary>
        public class iSerialDicLayerStatesItem
        {
            public eView Key_View { get; set; }
            public Plan.CL_gV_LayerSettings Value_LayerSettings { get; set; }
        }

        public void SerializeLayerStates(string strFileName)
        {
            // A null or empty file name writes nothing.
            if (strFileName == null || strFileName.Length <= 0)
                return;

            List<iSerialDicLayerStatesItem> liobjSeriDic = new List<iSerialDicLayerStatesItem>();
            // Only views in use that have settings are written, in the order the set enumerates
            // them.
            foreach (var key in m_CurrentEnumViewsInUse)
            {
                if (!m_dicAllCurrentLayerStates.ContainsKey(key))
                    continue;
                Plan.CL_gV_LayerSettings layerSettings = m_dicAllCurrentLayerStates[key];
                iSerialDicLayerStatesItem objSeriDicItem = new iSerialDicLayerStatesItem();
                objSeriDicItem.Key_View = key;
                objSeriDicItem.Value_LayerSettings = layerSettings;
                liobjSeriDic.Add(objSeriDicItem);
            }

            obmeno.Util.Cl_XmlSerDeser<List<iSerialDicLayerStatesItem>>.SerializeXmlFile(strFileName, liobjSeriDic);
        }

        public bool DeserializeLayerStates(string strFilename, bool bSetDefaultLayerStatesOfViews = false, VectorDraw.Professional.vdObjects.vdDocument clVdDocument = null, eView eAktView = eView.Start_3D)
        {
            if (string.IsNullOrEmpty(strFilename))
                return false;
            try
            {
                List<iSerialDicLayerStatesItem> liobjSeriDic = obmeno.Util.Cl_XmlSerDeser< List<iSerialDicLayerStatesItem>>.DeserializeXMLFile(strFilename);
                Dictionary<eView, Plan.CL_gV_LayerSettings> dict = new Dictionary<eView, Plan.CL_gV_LayerSettings>();
                foreach (iSerialDicLayerStatesItem serialDicItem in liobjSeriDic)
                {
                    // Add throws on a repeated Key_View; that exception reaches the catch, which
                    // returns false before the field below is assigned, so the previous settings
                    // stay.
                    dict.Add(serialDicItem.Key_View, serialDicItem.Value_LayerSettings);
                }
                // On success the loaded dictionary replaces the whole set, so views missing from
                // the file lose their settings.
                m_dicAllCurrentLayerStates = dict;

                // Defaults are applied only when requested and a document is given.
                if(bSetDefaultLayerStatesOfViews && clVdDocument != null)
                    RegisterDefaultsLayerStatesOfView(clVdDocument, eAktView);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from reading or building the dictionary ends here with false; one
                // thrown before the assignment above leaves m_dicAllCurrentLayerStates unchanged.
                string strMessage = ex.Message;
                if(ex.InnerException != null)
                {
                    string strMessage2 = ex.InnerException.Message;

                }
                return false;
            }
        }
        #endregion

    }

    /// <summary>
    /// Pairs a viewport ID with the view it shows; the parameterless constructor gives ID 0 and
    /// Start_3D.
    /// </summary>
    public class CL_ViewStatusItem
    {
        internal int m_nViewPortID = 0;
        internal eView m_eAktView = eView.Start_3D;

        public CL_ViewStatusItem()
        {
        }

        public CL_ViewStatusItem(int nViewPortID)
        {
            m_nViewPortID = nViewPortID;
        }

        public CL_ViewStatusItem(int nViewPortID, eView eAktView)
        {
            m_nViewPortID = nViewPortID;
            m_eAktView = eAktView;
        }

        public int ViewPortID
        {
            get { return m_nViewPortID; }
            set { m_nViewPortID = value; }
        }

        public eView AktView
        {
            get { return m_eAktView; }
            set { m_eAktView = value; }
        }
    }
}
