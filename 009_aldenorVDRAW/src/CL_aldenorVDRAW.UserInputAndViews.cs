/*
 * Wraps interactive VectorDraw input and view handling for a vdDocument that the callers pass in:
 * asking for points, rectangles and single entities, reaching the last entity or the current grip
 * selection, changing draw order, and setting up or undoing a clipped vertical view. Each input
 * method shows a prompt, calls ActionUtility, then resets the prompt with Prompt(null). Picked
 * points are converted with User2WorldMatrix and their x and y rounded. The entity pickers switch
 * selection preview on for the duration and highlight the pick, undoing both in finally.
 * CreateVerticalView stores the old view in a CL_VdView and adds two named section clips through
 * ClipView; QuitVerticalView restores that view and removes the clips by the same names. Private
 * helpers set a point's Z from nearby lines or a plane.
 */
namespace aldenor.VDRAW
{
    public partial class CL_aldenorVDRAW
    {
        /// <summary>
        /// Punkt abfragen
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="dNewPnt"></param>
        /// <param name="p_csPrompt"></param>
        /// <returns></returns>
        public static VectorDraw.Actions.StatusCode GetPoint(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, out VectorDraw.Geometry.gPoint dNewPnt, string p_csPrompt)
        {
            // Forwards to the overload with no reference point, passing a fixed decimal count of
            // 2.
            return GetPoint(clVdDocument, out dNewPnt, p_csPrompt, 2);//Default: 2 Nachkommastellen
        }//GetPoint()

        /// <summary>
        /// Punkt abfragen
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="dRefPnt"></param>
        /// <param name="dNewPnt"></param>
        /// <param name="p_csPrompt"></param>
        /// <param name="nDecimals"></param>
        /// <returns></returns>
        public static VectorDraw.Actions.StatusCode GetPoint(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, VectorDraw.Geometry.gPoint dRefPnt, out VectorDraw.Geometry.gPoint dNewPnt, string p_csPrompt, int nDecimals)
        {
            // The prompt is set just before the input call and reset right after it, so the text
            // is shown only while this pick is active.
            clVdDocument.Prompt(p_csPrompt);
            // dRefPnt is passed as the reference for the pick; dNewPnt is filled by VectorDraw
            // whether or not the user finishes the pick.
            VectorDraw.Actions.StatusCode actCode = clVdDocument.ActionUtility.getUserRefPoint(dRefPnt, out dNewPnt);
            clVdDocument.Prompt(null);
            if (actCode == VectorDraw.Actions.StatusCode.Success)
            {
                // The point comes back in user coordinates and is converted to world coordinates
                // before rounding, so the rounding applies to world values.
                VectorDraw.Geometry.Matrix m = clVdDocument.User2WorldMatrix;
                m.Transform(dNewPnt);
                // A negative nDecimals turns rounding off. Only x and y are rounded and z is kept
                // as picked; with 2 decimals, 12.3456 becomes 12.35. System.Math.Round throws for
                // a decimal count above 15.
                if (nDecimals >= 0)
                {
                    dNewPnt.x = System.Math.Round(dNewPnt.x, nDecimals);
                    dNewPnt.y = System.Math.Round(dNewPnt.y, nDecimals);
                }//if
                // Both branches return the same code; on failure dNewPnt is not transformed or
                // rounded.
                return actCode;
            }//if
            else
                return actCode;
        }//GetPoint()

        /// <summary>
        /// Punkt abfragen
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="dRefPnt"></param>
        /// <param name="dNewPnt"></param>
        /// <param name="p_csPrompt"></param>
        /// <returns></returns>
        public static VectorDraw.Actions.StatusCode GetPoint(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, VectorDraw.Geometry.gPoint dRefPnt, out VectorDraw.Geometry.gPoint dNewPnt, string p_csPrompt)
        {
            // Same as the call above but with a fixed precision of 2 decimals.
            return GetPoint(clVdDocument, dRefPnt, out dNewPnt, p_csPrompt, 2);
        }//GetPoint()

        /// <summary>
        /// Gibt das Handle der ausgewählten 3D-Polylinie zurück und den gewählten Punkt auf der 3D-Polylinie.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="csPrompt"></param>
        /// <param name="clPickedPoint"></param>
        /// <returns></returns>
        public static VectorDraw.Professional.vdObjects.vdHandle GetPolygon(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string csPrompt, out aldenor.GEO.Point3D clPickedPoint)
        {
            // clHandle stays null unless a pick succeeds and passes the type check, so callers
            // read null as "nothing usable chosen".
            VectorDraw.Professional.vdObjects.vdHandle clHandle = null;
            VectorDraw.Actions.StatusCode actCode = VectorDraw.Actions.StatusCode.Cancel;
            VectorDraw.Geometry.gPoint dPick = null;
            VectorDraw.Professional.vdPrimaries.vdFigure vdFigure1 = null;
            clPickedPoint = new aldenor.GEO.Point3D();

            // The current preview mode is kept so that finally can put it back. Preview is only
            // switched on when it was Disable, so the highlight of the pick can be seen.
            VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags SavedSelectionPreview = clVdDocument.GlobalRenderProperties.SelectionPreview;
            if (SavedSelectionPreview == VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Disable)//assure drawing influence
                clVdDocument.GlobalRenderProperties.SelectionPreview = VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Enable;
            try
            {
                // The body runs at most once: a failed pick returns, a rejected type returns, and
                // otherwise actCode is Success, which ends the loop.
                do
                {
                    clVdDocument.Prompt(csPrompt);
                    actCode = clVdDocument.ActionUtility.getUserEntity(out vdFigure1, out dPick);
                    clVdDocument.Prompt(null);

                    // Cancel or any other non-success status returns null; finally still runs but
                    // has no highlight to remove.
                    if (actCode != VectorDraw.Actions.StatusCode.Success)
                        return clHandle;

                    // On success vdFigure1 is used without a null check, which relies on
                    // getUserEntity supplying a figure together with Success.
                    clHandle = vdFigure1.Handle;
                    HighLightEntity(clVdDocument, clHandle, true);
                    // The pick point is copied into clPickedPoint with its z value, before the
                    // type test, so the out value is filled even for a rejected entity.
                    clPickedPoint.Set(dPick.x, dPick.y, dPick.z);

                    // Only entities that pass Is3DLineObject are accepted; any other type gets a
                    // message and a null result.
                    if (!Is3DLineObject(vdFigure1))
                    {
                        // The leading line break puts the resource message on its own line in the
                        // prompt area; the prompt is reset at once afterwards.
                        clVdDocument.Prompt("\r\n" + mimeBex.Properties.mimeBex_Res.MSG_IsNo3DPoly);
                        clVdDocument.Prompt(null);
                        clHandle = null;
                        return clHandle;
                    }//if
                }
                while (actCode != VectorDraw.Actions.StatusCode.Success);
            }
            catch
            {
            }
            finally
            {
                // Removes the highlight set during the pick. This runs on every exit path where
                // clHandle is still set, including after a swallowed exception.
                if (clHandle != null)
                    HighLightEntity(clVdDocument, clHandle, false);

                // Restores the preview mode only when this method changed it, so a mode the caller
                // had set on purpose is left alone.
                if (SavedSelectionPreview == VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Disable)//assure drawing influence
                    clVdDocument.GlobalRenderProperties.SelectionPreview = SavedSelectionPreview;
            }
            // Reached after the loop ends with an accepted pick, or after an exception, in which
            // case clHandle holds whatever it had at that moment.
            return clHandle;
        }//GetPolygon()

        /// <summary>
        /// Convenience overload for callers that need only the handle; the picked point is thrown
        /// away.
        /// </summary>
        public static VectorDraw.Professional.vdObjects.vdHandle GetPolygon(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string csPrompt)
        {
            aldenor.GEO.Point3D clPoint;
            return GetPolygon(clVdDocument, csPrompt, out clPoint);
        }//GetPolygon()

        /// <summary>
        /// Gibt das Handle der ausgewählten VD-Polylinie (LINE,ARC) zurück und den gewählten Punkt auf der VD-Polylinie.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="csPrompt"></param>
        /// <param name="clPickedPoint"></param>
        /// <returns></returns>
        public static VectorDraw.Professional.vdObjects.vdHandle GetPolygon_LineArc(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string csPrompt, out aldenor.GEO.Point3D clPickedPoint)
        {
            // Same flow as GetPolygon; only the set of accepted entity types differs.
            VectorDraw.Professional.vdObjects.vdHandle clHandle = null;
            VectorDraw.Actions.StatusCode actCode = VectorDraw.Actions.StatusCode.Cancel;
            VectorDraw.Geometry.gPoint dPick = null;
            VectorDraw.Professional.vdPrimaries.vdFigure vdFigure1 = null;
            clPickedPoint = new aldenor.GEO.Point3D();

            // Saves the preview mode and enables preview only if it was disabled, as in
            // GetPolygon; finally restores it.
            VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags SavedSelectionPreview = clVdDocument.GlobalRenderProperties.SelectionPreview;
            if (SavedSelectionPreview == VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Disable)//assure drawing influence
                clVdDocument.GlobalRenderProperties.SelectionPreview = VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Enable;
            try
            {
                // Runs at most once, for the same reasons as the loop in GetPolygon.
                do
                {
                    clVdDocument.Prompt(csPrompt);
                    actCode = clVdDocument.ActionUtility.getUserEntity(out vdFigure1, out dPick);
                    clVdDocument.Prompt(null);

                    if (actCode != VectorDraw.Actions.StatusCode.Success)
                        return clHandle;

                    // The entity is highlighted and the pick point stored before the type test, as
                    // in GetPolygon.
                    clHandle = vdFigure1.Handle;
                    HighLightEntity(clVdDocument, clHandle, true);
                    clPickedPoint.Set(dPick.x, dPick.y, dPick.z);

                    // Accepts an entity when either Is3DLineObject or IsArc is true. A rejected
                    // entity gets the same resource message as in GetPolygon.
                    if (!Is3DLineObject(vdFigure1) && !IsArc(vdFigure1))
                    {
                        clVdDocument.Prompt("\r\n" + mimeBex.Properties.mimeBex_Res.MSG_IsNo3DPoly);
                        clVdDocument.Prompt(null);
                        clHandle = null;
                        return clHandle;
                    }//if
                }
                while (actCode != VectorDraw.Actions.StatusCode.Success);
            }
            catch
            {
            }
            finally
            {
                // Unhighlights the accepted entity and restores the saved preview mode on every
                // exit path.
                if (clHandle != null)
                    HighLightEntity(clVdDocument, clHandle, false);

                if (SavedSelectionPreview == VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Disable)//assure drawing influence
                    clVdDocument.GlobalRenderProperties.SelectionPreview = SavedSelectionPreview;
            }
            return clHandle;
        }//GetPolygon_LineArc()

        /// <summary>
        /// Handle-only overload; the picked point is discarded.
        /// </summary>
        public static VectorDraw.Professional.vdObjects.vdHandle GetPolygon_LineArc(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string csPrompt)
        {
            aldenor.GEO.Point3D clPoint;
            return GetPolygon_LineArc(clVdDocument, csPrompt, out clPoint);
        }//GetPolygon_LineArc()

        /// <summary>
        /// Gibt das Handle der ausgewählten VD-Polylinie (LINE,ARC,CIRCLE,ELLIPSE,RECT) zurück und den gewählten Punkt auf der VD-Polylinie.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="csPrompt"></param>
        /// <param name="clPickedPoint"></param>
        /// <returns></returns>
        public static VectorDraw.Professional.vdObjects.vdHandle GetPolygon_LineArcCircle(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string csPrompt, out aldenor.GEO.Point3D clPickedPoint)
        {
            // Same flow as GetPolygon with a wider type test.
            VectorDraw.Professional.vdObjects.vdHandle clHandle = null;
            VectorDraw.Actions.StatusCode actCode = VectorDraw.Actions.StatusCode.Cancel;
            VectorDraw.Geometry.gPoint dPick = null;
            VectorDraw.Professional.vdPrimaries.vdFigure vdFigure1 = null;
            clPickedPoint = new aldenor.GEO.Point3D();

            // Preview is switched on only when it was disabled and switched back in finally.
            VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags SavedSelectionPreview = clVdDocument.GlobalRenderProperties.SelectionPreview;
            if (SavedSelectionPreview == VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Disable)//assure drawing influence
                clVdDocument.GlobalRenderProperties.SelectionPreview = VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Enable;
            try
            {
                // Runs at most once: every path inside the body either returns or leaves actCode
                // at Success.
                do
                {
                    clVdDocument.Prompt(csPrompt);
                    actCode = clVdDocument.ActionUtility.getUserEntity(out vdFigure1, out dPick);
                    clVdDocument.Prompt(null);

                    if (actCode != VectorDraw.Actions.StatusCode.Success)
                        return clHandle;

                    // Highlight and pick point are set before the type test, matching the other
                    // pickers.
                    clHandle = vdFigure1.Handle;
                    HighLightEntity(clVdDocument, clHandle, true);
                    clPickedPoint.Set(dPick.x, dPick.y, dPick.z);

                    // An entity is rejected only when all five type checks fail; any one of
                    // Is3DLineObject, IsArc, IsCircle, IsEllipse or IsRect lets it through.
                    if (!Is3DLineObject(vdFigure1) && !IsArc(vdFigure1) && !IsCircle(vdFigure1) && !IsEllipse(vdFigure1) && !IsRect(vdFigure1))
                    {
                        clVdDocument.Prompt("\r\n" + mimeBex.Properties.mimeBex_Res.MSG_IsNo3DPoly);
                        clVdDocument.Prompt(null);
                        clHandle = null;
                        return clHandle;
                    }//if
                }
                while (actCode != VectorDraw.Actions.StatusCode.Success);
            }
            catch
            {
            }
            finally
            {
                // Undoes the highlight and the preview change, whether the method returns normally
                // or after an exception.
                if (clHandle != null)
                    HighLightEntity(clVdDocument, clHandle, false);

                if (SavedSelectionPreview == VectorDraw.Render.vdRenderGlobalProperties.SelectionPreviewFlags.Disable)//assure drawing influence
                    clVdDocument.GlobalRenderProperties.SelectionPreview = SavedSelectionPreview;
            }
            return clHandle;
        }//GetPolygon_LineArcCircle()


        /// <summary>
        /// Handle-only overload; the picked point is discarded.
        /// </summary>
        public static VectorDraw.Professional.vdObjects.vdHandle GetPolygon_LineArcCircle(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string csPrompt)
        {
            aldenor.GEO.Point3D clPoint;
            return GetPolygon_LineArcCircle(clVdDocument, csPrompt, out clPoint);
        }//GetPolygon_LineArcCircle()

        /// <summary>
        /// Rectangle-Dialog
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="dNewPnt"></param>
        /// <param name="dHeight"></param>
        /// <param name="dWidth"></param>
        /// <param name="p_csPrompt"></param>
        /// <param name="nDecimals"></param>
        /// <returns></returns>
        public static VectorDraw.Actions.StatusCode GetRectangle(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, out VectorDraw.Geometry.gPoint dNewPnt, out double dHeight, out double dWidth, string p_csPrompt, int nDecimals)
        {
            // The sizes start at zero so that every failing path leaves defined out values.
            dHeight = 0.0;//Standartwerte
            dWidth = 0.0;

            clVdDocument.Prompt(p_csPrompt);
            // First corner of the rectangle; it is still in user coordinates here.
            VectorDraw.Actions.StatusCode actCode = clVdDocument.ActionUtility.getUserPoint(out dNewPnt);
            clVdDocument.Prompt(null);

            if (actCode == VectorDraw.Actions.StatusCode.Success)
            {
                // getUserRect is given the first corner and its result is cast to Vector. The code
                // reads element 1 as width and element 2 as height; element 0 is not used. A null
                // result passes the cast and is handled below.
                VectorDraw.Geometry.Vector vect = (VectorDraw.Geometry.Vector)clVdDocument.ActionUtility.getUserRect(dNewPnt);

                if (vect != null)
                {
                    dWidth = vect[1];
                    dHeight = vect[2];

                    // Normalises a rectangle dragged to the left or downward so that dNewPnt
                    // becomes the lower-left corner. For example, corner (10,20) with width -4 and
                    // height -3 becomes corner (6,17) with width 4 and height 3.
                    if (dHeight < 0.0)
                        dNewPnt.y += dHeight;

                    if (dWidth < 0.0)
                        dNewPnt.x += dWidth;

                    // Both sizes are made positive only after the corner has been moved, since the
                    // move needs their signs.
                    dHeight = System.Math.Abs(dHeight);
                    dWidth = System.Math.Abs(dWidth);
                    // Only the corner is converted from user to world coordinates; width and
                    // height are returned as measured, without the matrix.
                    VectorDraw.Geometry.Matrix m = clVdDocument.User2WorldMatrix;
                    m.Transform(dNewPnt);
                    // Rounds x and y of the corner the same way GetPoint does; z is left
                    // unchanged.
                    if (nDecimals >= 0)
                    {
                        dNewPnt.x = System.Math.Round(dNewPnt.x, nDecimals);
                        dNewPnt.y = System.Math.Round(dNewPnt.y, nDecimals);
                    }//if
                    return actCode;

                }//if
                else
                    actCode = VectorDraw.Actions.StatusCode.Error;

            }//if
            // Here actCode is either the failed status of the first pick or Error when no
            // rectangle came back. In the Error case dNewPnt keeps the untransformed first corner
            // and both sizes stay 0.
            return actCode;
        }//GetRectangle()

        /// <summary>
        /// Rectangle-Dialog
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="dNewPnt"></param>
        /// <param name="dHeight"></param>
        /// <param name="dWidth"></param>
        /// <param name="p_csPrompt"></param>
        /// <returns></returns>
        public static VectorDraw.Actions.StatusCode GetRectangle(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, out VectorDraw.Geometry.gPoint dNewPnt, out double dHeight, out double dWidth, string p_csPrompt)
        {
            return GetRectangle(clVdDocument, out dNewPnt, out dHeight, out dWidth, p_csPrompt, 2);
        }//GetRectangle()

        /// <summary>
        /// Gibt das letzte Element der DWG-Datei zurueck.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <returns></returns>
        public static VectorDraw.Professional.vdPrimaries.vdFigure LastEntity(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            // The Last selecting mode needs no boundary points, so null is passed.
            VectorDraw.Geometry.gPoints boxStart = null;
            // A temporary selection named "LastObject" is added to the document just for this
            // lookup.
            VectorDraw.Professional.vdCollections.vdSelection clVdSelection = clVdDocument.Selections.Add("LastObject");
            VectorDraw.Professional.vdPrimaries.vdFigure vdFigure1 = null;

            clVdSelection.Select(VectorDraw.Render.RenderSelect.SelectingMode.Last, boxStart);
            // An empty drawing gives an empty selection and a null result.
            if (clVdSelection.Count > 0)
                vdFigure1 = clVdSelection[0];
            // The temporary selection is emptied and then taken out of the document's Selections,
            // so nothing is left behind after the call.
            clVdSelection.RemoveAll();
            clVdDocument.Selections.RemoveItem(clVdSelection);
            return vdFigure1;
        }//LastEntity()

        /// <summary>
        /// Same lookup as LastEntity, but returns the handle instead of the figure; null when
        /// nothing is found.
        /// </summary>
        public static VectorDraw.Professional.vdObjects.vdHandle HandleOfLastEntity(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            VectorDraw.Geometry.gPoints boxStart = null;
            VectorDraw.Professional.vdCollections.vdSelection clVdSelection = clVdDocument.Selections.Add("LastObject");
            VectorDraw.Professional.vdObjects.vdHandle clHandle = null;

            // The Last mode fills the temporary selection with the document's last entity, if
            // there is one.
            clVdSelection.Select(VectorDraw.Render.RenderSelect.SelectingMode.Last, boxStart);
            if (clVdSelection.Count > 0)
                clHandle = clVdSelection[0].Handle;
            // The selection is cleaned up the same way as in LastEntity.
            clVdSelection.RemoveAll();
            clVdDocument.Selections.RemoveItem(clVdSelection);

            return clHandle;
        }//HandleOfLastEntity()

        /// <summary>
        /// Selection-Set abfragen
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <returns></returns>
        public static VectorDraw.Professional.vdCollections.vdSelection GetActualSelectionSet(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            // The set name is "VDGRIPSET_" followed by the string value of the active layout's
            // handle. When a viewport is active, that viewport's handle string is added as well,
            // so each layout/viewport pair gets its own name.
            string sSelectionSetName = "VDGRIPSET_" + clVdDocument.ActiveLayOut.Handle.ToStringValue();
            if (clVdDocument.ActiveLayOut.ActiveViewPort != null)
                sSelectionSetName = sSelectionSetName + clVdDocument.ActiveLayOut.ActiveViewPort.Handle.ToStringValue();

            // The lookup goes through ActiveLayOut.Document. The result is returned without a
            // check, so callers deal with a set that is not there.
            VectorDraw.Professional.vdCollections.vdSelection clVdSelectionSet = clVdDocument.ActiveLayOut.Document.Selections.FindName(sSelectionSetName);
            return clVdSelectionSet;
        }//GetActualSelectionSet()

        /// <summary>
        /// Zeichnungsreihenfolge (Order) vom letzten Element aendern.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="bToBack"></param>
        public static void ChangeDrawOrderOfLastEntity(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, bool bToBack)
        {
            // Uses the same temporary "LastObject" selection pattern as LastEntity.
            VectorDraw.Geometry.gPoints boxStart = null;
            VectorDraw.Professional.vdCollections.vdSelection clVdSelection = clVdDocument.Selections.Add("LastObject");

            clVdSelection.Select(VectorDraw.Render.RenderSelect.SelectingMode.Last, boxStart);
            // The last entity is reordered inside Model.Entities; bToBack chooses the direction.
            // Nothing happens when the drawing is empty.
            if (clVdSelection.Count > 0)
                clVdDocument.Model.Entities.ChangeOrder(clVdSelection[0], bToBack);
            // Removes the temporary selection from the document whether or not anything was
            // reordered.
            clVdSelection.RemoveAll();
            clVdDocument.Selections.RemoveItem(clVdSelection);
        }//VD_ChangeDrawOrderOfLastEntity()

        /// <summary>
        /// Zeichnungsreihenfolge (Order) eines Elements aendern.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="clVdHandle"></param>
        /// <param name="bToBack"></param>
        public static void ChangeDrawOrder(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, VectorDraw.Professional.vdObjects.vdHandle clVdHandle, bool bToBack)
        {
            // Looks up the handle as a vdFigure and reorders it in Model.Entities; the result of
            // the lookup is not checked before use.
            VectorDraw.Professional.vdPrimaries.vdFigure clVdFigure = (VectorDraw.Professional.vdPrimaries.vdFigure)clVdDocument.FindFromHandle(clVdHandle, typeof(VectorDraw.Professional.vdPrimaries.vdFigure));
            clVdDocument.Model.Entities.ChangeOrder(clVdFigure, bToBack);
        }//ChangeDrawOrder()

        /// <summary>
        /// Direct variant for callers that already hold the figure.
        /// </summary>
        public static void ChangeDrawOrder(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, VectorDraw.Professional.vdPrimaries.vdFigure clVdFigure, bool bToBack)
        {
            clVdDocument.Model.Entities.ChangeOrder(clVdFigure, bToBack);
        }//ChangeDrawOrder()

        /// <summary>
        /// Zeichnungsreihenfolge (Order) der Elemente einer Auswahl aendern.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="clVdSelection"></param>
        /// <param name="bToBack"></param>
        public static void ChangeDrawOrder(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, VectorDraw.Professional.vdCollections.vdSelection clVdSelection, bool bToBack)
        {
            // Figures are reordered one at a time, in the order in which the selection lists them.
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure clVdFigure in clVdSelection)
            {
                clVdDocument.Model.Entities.ChangeOrder(clVdFigure, bToBack);
            }//foreach
        }//ChangeDrawOrder()

        /// <summary>
        ///  Schneidet das Volumen des 3D-Modells ab. Die Kameraposition liegt direkt 
        ///  auf dem Basispunkt.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="clBasepoint"></param>
        /// <param name="dRotation"></param>
        /// <param name="dDistanceFront"></param>
        /// <param name="dDistanceBack"></param>
        internal static void ClipView(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, aldenor.GEO.Point3D clBasepoint, double dRotation, double dDistanceFront, double dDistanceBack)
        {
            // The objects created here are replaced by the values set just below.
            VectorDraw.Geometry.gPoint pCenter = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.gPoint pFront = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.Vector vFront = new VectorDraw.Geometry.Vector();
            VectorDraw.Geometry.Vector vBack = new VectorDraw.Geometry.Vector();

            pCenter = new VectorDraw.Geometry.gPoint(clBasepoint.X, clBasepoint.Y, clBasepoint.Z);
            // dRotation goes into Cos and Sin, so it is in radians. The front plane origin lies
            // dDistanceFront along that direction from the base point at the same Z; base
            // (100,50,0), rotation 0 and distance 5 give (105,50,0).
            pFront = new VectorDraw.Geometry.gPoint(clBasepoint.X + dDistanceFront * System.Math.Cos(dRotation), clBasepoint.Y + dDistanceFront * System.Math.Sin(dRotation), clBasepoint.Z);

            // The front clip direction is built from pFront and the base point, so it lies along
            // the rotation direction.
            vFront.CalculateFrom2Points(pFront, pCenter);
            // The clip is reused when one with this name already exists, so repeated calls update
            // a single section instead of adding more. QuitVerticalView removes sections by this
            // exact name.
            VectorDraw.Professional.vdObjects.vdSectionClip clVdSectionClipFront = (VectorDraw.Professional.vdObjects.vdSectionClip)(clVdDocument.Model.Sections.FindName("aldenorVerticalViewFRONT"));
            if (clVdSectionClipFront == null)
                clVdSectionClipFront = clVdDocument.Model.Sections.Add("aldenorVerticalViewFRONT");
            clVdSectionClipFront.OriginPoint = pFront;
            clVdSectionClipFront.Direction = vFront;
            clVdSectionClipFront.Enable = true;

            //hinten nach hinten
            pFront = new VectorDraw.Geometry.gPoint(clBasepoint.X - dDistanceBack * System.Math.Cos(dRotation), clBasepoint.Y - dDistanceBack * System.Math.Sin(dRotation), clBasepoint.Z);
            // The back origin lies dDistanceBack on the opposite side of the base point. For a
            // distance of zero or less the two points are passed to CalculateFrom2Points in
            // swapped order, which reverses the direction.
            if (dDistanceBack > 0)
                vBack.CalculateFrom2Points(pFront, pCenter);
            else
                vBack.CalculateFrom2Points(pCenter, pFront);
            // Reused by name like the front clip and removed by QuitVerticalView under the same
            // name.
            VectorDraw.Professional.vdObjects.vdSectionClip clVdSectionClipBack = (VectorDraw.Professional.vdObjects.vdSectionClip)clVdDocument.Model.Sections.FindName("aldenorVerticalViewBACK");
            if (clVdSectionClipBack == null)
                clVdSectionClipBack = clVdDocument.Model.Sections.Add("aldenorVerticalViewBACK");
            clVdSectionClipBack.OriginPoint = pFront;
            clVdSectionClipBack.Direction = vBack;
            clVdSectionClipBack.Enable = true;
        }//ClipView()

        /// <summary>
        /// Erstellt Sicht auf einen Punkt
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="clStartPunkt"></param>
        /// <param name="clEndPunkt"></param>
        /// <param name="dDistanceFront"></param>
        /// <param name="dDistanceBack"></param>
        /// <param name="clOldView"></param>
        public static void CreateVerticalView(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, aldenor.GEO.Point3D clStartPunkt, aldenor.GEO.Point3D clEndPunkt, double dDistanceFront, double dDistanceBack, out CL_VdView clOldView)
        {
            double dRichtungswinkel;
            double dAngle;
            VectorDraw.Geometry.gPoint pOrig = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.gPoint pTarget = new VectorDraw.Geometry.gPoint();
            VectorDraw.Geometry.gPoint pKom = new VectorDraw.Geometry.gPoint();

            clOldView = new CL_VdView();
            // Stores the current view under the name "aldenorVerticalView_PreviousView" before
            // anything changes, so QuitVerticalView can bring it back.
            clOldView.GetActiveLayOut(clVdDocument, "aldenorVerticalView_PreviousView");

            //Ausgangszaeichnung aus/zoomen
            dRichtungswinkel = aldenor.GEO.aldenorGeo.Richtungswinkel(clStartPunkt, clEndPunkt);
            // dAngle feeds Cos and Sin below, so it holds the direction from start to end point in
            // radians.
            dAngle = aldenor.GEO.aldenorGeo.RichtWklGon2MathCCRad(dRichtungswinkel);

            pOrig.SetValue(clStartPunkt.X, clStartPunkt.Y, clStartPunkt.Z);
            // pTarget lies 10 units from the start along the start-end direction and pKom 10 units
            // above the start. The length 10 only fixes the two directions.
            pTarget.SetValue(clStartPunkt.X + 10.0 * System.Math.Cos(dAngle), clStartPunkt.Y + 10.0 * System.Math.Sin(dAngle), clStartPunkt.Z);
            pKom.SetValue(clStartPunkt.X, clStartPunkt.Y, clStartPunkt.Z + 10.0);

            // The view matrix is set from the start point, the direction toward pTarget and the
            // upward direction toward pKom.
            clVdDocument.World2ViewMatrix.SetFrom(pOrig, new VectorDraw.Geometry.Vector(pOrig, pTarget), new VectorDraw.Geometry.Vector(pOrig, pKom));

            // The clip direction is turned 90 degrees from the view direction, so both section
            // planes run parallel to the start-end line. One subtraction wraps it back; for
            // example 1.8π plus π/2 gives 2.3π, which becomes 0.3π.
            dAngle += System.Math.PI / 2.0;
            if (dAngle > 2.0 * System.Math.PI) dAngle -= 2.0 * System.Math.PI;

            // Adds or updates the two section clips around the start point with the distances
            // passed in.
            ClipView(clVdDocument, clStartPunkt, dAngle, dDistanceFront, dDistanceBack);

            // The zoom height comes from the Z values of the two points, if they differ.
            double dZMin = System.Math.Min(clStartPunkt.Z, clEndPunkt.Z);
            double dZMax = System.Math.Max(clStartPunkt.Z, clEndPunkt.Z);
            // With equal Z the model's bounding box gives the vertical range instead.
            if (dZMin == dZMax)
            {
                //Box des Plans
                VectorDraw.Geometry.Box clBox = clVdDocument.Model.Entities.GetBoundingBox(false, false);
                dZMin = clBox.ZMin;
                dZMax = clBox.ZMax;

                // If the model is flat as well, the range is widened by a third of the plan
                // distance. Start (0,0,5) and end (30,40,5) are 50 apart, giving a range from
                // about -11.67 to 21.67.
                if (dZMin == dZMax)
                {
                    //Erweiterung um ein Drittel der Strecke
                    double dStrecke = clStartPunkt.Distance2D(clEndPunkt);
                    dZMin = clBox.ZMin - dStrecke / 3.0;
                    dZMax = clBox.ZMax + dStrecke / 3.0;
                }//if
            }//if

            // The window corners pair the plan positions of the two points with the Z range, so
            // the zoom window covers the vertical profile between them.
            VectorDraw.Geometry.gPoint p1 = new VectorDraw.Geometry.gPoint(clStartPunkt.X, clStartPunkt.Y, dZMin);
            VectorDraw.Geometry.gPoint p2 = new VectorDraw.Geometry.gPoint(clEndPunkt.X, clEndPunkt.Y, dZMax);

            clVdDocument.CommandAction.Zoom("W", p1, p2);
            clVdDocument.Redraw(true);
        }//CreateVerticalView()

        /// <summary>
        /// Erstellt Sicht auf einen 3D-Polylinie
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="_csPromptStart"></param>
        /// <param name="_csPromptEnd"></param>
        /// <param name="dDistanceFront"></param>
        /// <param name="dDistanceBack"></param>
        /// <param name="clOldView"></param>
        public static VectorDraw.Actions.StatusCode CreateVerticalView(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, string _csPromptStart, string _csPromptEnd, double dDistanceFront, double dDistanceBack, out CL_VdView clOldView)
        {
            // clOldView stays null unless both points are picked; QuitVerticalView accepts null.
            clOldView = null;
            VectorDraw.Geometry.gPoint pStartpunkt = null;
            VectorDraw.Geometry.gPoint pEndpunkt = null;

            // The start point is picked without a reference; the end point is picked with the
            // start point as reference. Both are rounded to 2 decimals.
            VectorDraw.Actions.StatusCode ActCode = GetPoint(clVdDocument, out pStartpunkt, _csPromptStart);
            if (ActCode == VectorDraw.Actions.StatusCode.Success)
            {
                ActCode = GetPoint(clVdDocument, pStartpunkt, out pEndpunkt, _csPromptEnd);
                if (ActCode == VectorDraw.Actions.StatusCode.Success)
                {
                    aldenor.GEO.Point3D clStartpunkt = New_Point3D(pStartpunkt);
                    aldenor.GEO.Point3D clEndpunkt = New_Point3D(pEndpunkt);
                    CreateVerticalView(clVdDocument, clStartpunkt, clEndpunkt, dDistanceFront, dDistanceBack, out clOldView);
                }
            }
            // Returns the status of the last pick that was tried; the view is only changed when
            // both picks succeed.
            return ActCode;
        }//CreateVerticalView()

        /// <summary>
        /// Clip-Elemente entfernen.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="clOldView"></param>
        public static void QuitVerticalView(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, CL_VdView clOldView)
        {
            if (clOldView != null)
            {
                // Restores the layout view saved by CreateVerticalView and redraws the document.
                clOldView.SetActiveLayOut(clVdDocument);
                clVdDocument.Redraw(true);
                // clOldView is a by-value parameter, so this only clears the local copy; the
                // caller's reference stays set.
                clOldView = null;
            }//if

            // The sections are looked up by the names ClipView uses. This step runs even without a
            // saved view, so it also clears clips left behind by an earlier call.
            VectorDraw.Professional.vdObjects.vdSectionClip clVdSectionClipAldenorVerticalViewFRONT = (VectorDraw.Professional.vdObjects.vdSectionClip)(clVdDocument.Model.Sections.FindName("aldenorVerticalViewFRONT"));
            VectorDraw.Professional.vdObjects.vdSectionClip clVdSectionClipAldenorVerticalViewBACK = (VectorDraw.Professional.vdObjects.vdSectionClip)(clVdDocument.Model.Sections.FindName("aldenorVerticalViewBACK"));
            if (clVdSectionClipAldenorVerticalViewFRONT != null)
                clVdDocument.Model.Sections.RemoveItem(clVdSectionClipAldenorVerticalViewFRONT);
            if (clVdSectionClipAldenorVerticalViewBACK != null)
                clVdDocument.Model.Sections.RemoveItem(clVdSectionClipAldenorVerticalViewBACK);

        }//QuitVerticalView()



        #region Private Procedure & Functions
        /// <summary>
        /// Interpolation von Höhen bei schräging Z-Höhen
        /// </summary>
        /// <param name="clPoint"></param>
        /// <param name="clL1P1"></param>
        /// <param name="clL1P2"></param>
        /// <param name="clL2P1"></param>
        /// <param name="clL2P2"></param>
        private static void InterpoliereHoehe(aldenor.GEO.Point3D clPoint,
                            aldenor.GEO.Point3D clL1P1,
                            aldenor.GEO.Point3D clL1P2,
                            aldenor.GEO.Point3D clL2P1,
                            aldenor.GEO.Point3D clL2P2)
        {
            aldenor.GEO.Ebene clEbene = new aldenor.GEO.Ebene();
            System.Collections.Generic.List<aldenor.GEO.Point3D> clPunkteListe = new System.Collections.Generic.List<aldenor.GEO.Point3D>();
            double dZLinie1;
            //Interpolation der Z-Werte
            clPoint.HeightOnStraightLine(clL1P1, clL1P2);
            dZLinie1 = clPoint.Z;
            clPoint.HeightOnStraightLine(clL2P1, clL2P2);
            clPoint.Z = (clPoint.Z + dZLinie1) * 0.5;

            clEbene.Clear();
            clPunkteListe.Clear();
            clPunkteListe.Add(clL1P1);
            clPunkteListe.Add(clL1P2);
            clPunkteListe.Add(clL2P1);
            clPunkteListe.Add(clL2P2);

            // When EbeneAusgleichen accepts the four end points, clPoint.Z is taken from
            // clEbene.Height at the point, replacing the average above.
            if (clEbene.EbeneAusgleichen(clPunkteListe))
            {
                clPoint.Z = clEbene.Height(clPoint);
                dZLinie1 = clEbene.Height(clL1P1);
                dZLinie1 = clEbene.Height(clL1P2);
                dZLinie1 = clEbene.Height(clL2P1);
                dZLinie1 = clEbene.Height(clL2P2);
            }//if
            else
            {
                // When the plane fit fails, Z comes from Interpoliere_Z on each line in turn, and
                // the two results are averaged.
                clPoint.Interpoliere_Z(clL1P1, clL1P2);
                dZLinie1 = clPoint.Z;
                clPoint.Interpoliere_Z(clL2P1, clL2P2);
                clPoint.Z = (clPoint.Z + dZLinie1) * 0.5;
            }//else

        }//InterpoliereHoehe()

        /// <summary>
        /// Sets only clPoint.Z; clPoint's X and Y are not read.
        /// </summary>
        private static void InterpoliereHoehe2(aldenor.GEO.Point3D clPoint,
                                 aldenor.GEO.Point3D clA1,
                                 aldenor.GEO.Point3D clA2,
                                 aldenor.GEO.Point3D clB1,
                                 aldenor.GEO.Point3D clB2)
        {
            // Vtr1 runs from B1 to B2, Vtr2 from B1 to A1, Vtr3 from A1 to A2, and clMV1 from B1
            // to A2.
            aldenor.GEO.Point3D clVtr1 = new aldenor.GEO.Point3D(clB2);
            clVtr1.Sub(clB1);
            aldenor.GEO.Point3D clVtr2 = new aldenor.GEO.Point3D(clA1);
            clVtr2.Sub(clB1);
            aldenor.GEO.Point3D clVtr3 = new aldenor.GEO.Point3D(clA2);
            clVtr3.Sub(clA1);

            aldenor.GEO.Point3D clMV1 = new aldenor.GEO.Point3D(clA2);
            clMV1.Sub(clB1);

            aldenor.GEO.Point3D clVV1 = clVtr1.Kreuzprodukt(clVtr2);
            aldenor.GEO.Point3D clVV2 = clVtr3.Kreuzprodukt(clVtr1);
            aldenor.GEO.Point3D clVV3 = clVtr3.Kreuzprodukt(clVtr2);

            // clRV1, clRV2, clRV3 and clVV2 are all built from the same Kreuzprodukt call on Vtr3
            // and Vtr1.
            aldenor.GEO.Point3D clRV1 = clVtr3.Kreuzprodukt(clVtr1);
            aldenor.GEO.Point3D clRV2 = clVtr3.Kreuzprodukt(clVtr1);
            aldenor.GEO.Point3D clRV3 = clVtr3.Kreuzprodukt(clVtr1);

            double dZaehler = clVV1.Skalarprodukt(clVV2);
            double dZaehler2 = clVV3.Skalarprodukt(clRV1);
            double dNenner = clRV2.Skalarprodukt(clRV3);

            // dZ1 interpolates Z along A1 to A2 by the fraction dZaehler/dNenner, and dZ2 along B1
            // to B2 by dZaehler2/dNenner. For example, fractions 0.35 and 0.5 with A going from Z
            // 0 to 10 and B flat at Z 2 give 3.5 and 2. When dNenner is 0, the double division
            // gives infinity or NaN instead of throwing.
            double dZ1 = clA1.Z + dZaehler / dNenner * (clA2.Z - clA1.Z);
            double dZ2 = clB1.Z + dZaehler2 / dNenner * (clB2.Z - clB1.Z);
            // The result is the mean of the two line heights; with the example values that is
            // 2.75.
            double dZ3 = (dZ1 + dZ2) * 0.5;

            clPoint.Z = dZ3;
        }//InterpoliereHoehe2()

        private static void InterpoliereHoehe(aldenor.GEO.Point3D clPoint,
                                   aldenor.GEO.Point3D clP1,
                                   aldenor.GEO.Point3D clP2,
                                   aldenor.GEO.Point3D clP3)
        {
            aldenor.GEO.Ebene clEbene = new aldenor.GEO.Ebene();
            // clEbene is built from the three points, and clPoint.Z is set from its height at
            // clPoint.
            clEbene.Calculate_3Points(clP1, clP2, clP3);
            clPoint.Z = clEbene.Height(clPoint);
        }//InterpoliereHoehe()
        #endregion Private Functions
    }
}
