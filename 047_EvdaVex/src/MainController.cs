using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using EvdaVex.Konstrukte;
using EvdaVex.Konstrukte.Punktaufnahme;
using obmeno.WPF;
using VectorDraw.Professional.vdObjects;
using EvdaVex.Xml.Xml_Layer;

namespace EvdaVex
{
    /// <summary>
    /// Static hub that holds the shared state of the assistant and point recording, swaps views
    /// inside mainControl.gdMainContainer, and raises events for outside listeners. The assistant
    /// starts with InitHomogenbereichsassistent and StartHomogenbereichsassistentInWindow.
    /// SetCurrentLayer picks or creates currentLayer in controlLayers; StartPunktaufnahme then
    /// saves the Sidebar and shows PunktaufnahmeBeenden. DoPunktaufnahme and
    /// PunktaufnahmeDeleteLastPoint edit and save the layer, and EndPunktaufnahme restores the
    /// Sidebar. Most methods assume a particular control is the container's first child and that
    /// controlLayers and currentLayer are set.
    /// </summary>
    public static class Maincontroller
    {
        #region EREIGNISSE
        public static event EventHandler PunktaufnahmeStartEvent;
        public static event EventHandler PunktaufnahmeEndEvent;
        public static event EventHandler PunktaufnahmeDeleteLastPointEvent;
        public static event EventHandler LayerChangedEvent;
        public static event EventHandler HomogenbereichsassistentEndEvent;
        public static event EventHandler HomogenbereichsassistentMinimizeEvent;
        public static event EventHandler HomogenbereichsassistentMaximizeEvent;
        public static event EventHandler HbaSelectionImagesHomogenbereichClickedEvent;
        public static event EventHandler HbaSelectionImagesOpenedEvent;
        public static event EventHandler HbaSelectionImagesClosedEvent;
        public static event EventHandler ShowAllLayersToggledEvent;

        #endregion

        #region Attribute

        public static vdDocument document;
        /// <summary>
        /// Must be assigned before SetCurrentLayer, DoPunktaufnahme or PunktaufnahmeDeleteLastPoint
        /// run, since they dereference it.
        /// </summary>
        public static ControlLayers controlLayers;
        /// <summary>
        /// Layer that receives recorded points and is passed as sender by the point and layer
        /// events.
        /// </summary>
        public static XML_Layer_HobA currentLayer;
        public static PunktaufnahmeModus punktaufnahmeModus;
        public static bool punktaufnahme;
        /// <summary>
        /// Modus des Select Homogenbereich
        /// Auswahl (im Homogenbereichs Assistent):     Auswahl der zu bearbeitenden Homogenbereiche
        /// Auswahl oder Punktaufnahme
        /// Default:                                    anderer Aufruf
        /// </summary>
        public static HbaClickMode clickMode;

        /// <summary>
        /// Flipped by ToggleShowAllLayers and passed as the sender of ShowAllLayersToggledEvent.
        /// </summary>
        public static bool ShowAllLayers;

        public static MainControl mainControl;
        public static Sidebar currentSidebar;
        public static System.Windows.Window mainWindow;
        public static System.Windows.Window punktaufnahmeBeendenWindow;
        /// <summary>
        /// Points added since the last StartPunktaufnahme minus points deleted; it gates the
        /// delete-last-point button.
        /// </summary>
        private static int counterDeleteLastPoint;


        #endregion
        /// <summary>
        /// Creates a fresh MainControl and clears the windows, sidebar and counter. It leaves
        /// controlLayers, currentLayer, clickMode, punktaufnahme and ShowAllLayers unchanged.
        /// </summary>
        public static void Reset()
        {
            document = null;
            mainControl = new MainControl();
            currentSidebar = null;
            mainWindow = null;
            punktaufnahmeBeendenWindow = null;
            counterDeleteLastPoint = 0;
        }

        #region HOMOGENBEREICHSASSISTENT

        public static void InitHomogenbereichsassistent(string baustelle)
        {
            // The new Sidebar is stored so that later view swaps can restore it.
            currentSidebar = new Sidebar(baustelle);
            mainControl.AddSidebar(currentSidebar);
        }

        /// <summary>
        /// Hosts the existing mainControl in a borderless, transparent, topmost window at the
        /// top-left, sized to its content. InitHomogenbereichsassistent must run first, or the
        /// window shows an empty container.
        /// </summary>
        public static void StartHomogenbereichsassistentInWindow(System.Windows.Window parentWindow = null)
        {
            EvdaVex.Maincontroller.mainWindow = new System.Windows.Window()
            {
                Title = "Homogenbereichsassistent",
                Top = 0,
                Left = 0,
                SizeToContent = SizeToContent.WidthAndHeight,
                Topmost = true,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.None,
                Background = Brushes.Transparent,
                AllowsTransparency = true,
                Owner = parentWindow
            };

            System.Windows.Controls.Grid gdMW = new System.Windows.Controls.Grid
            {
                Name = "gd",
                Background = System.Windows.Media.Brushes.Transparent
            };
            EvdaVex.Maincontroller.mainWindow.Content = gdMW;


            gdMW.Children.Add(EvdaVex.Maincontroller.mainControl);
            EvdaVex.Maincontroller.mainWindow.Show();
        }


        #endregion

        #region PUNKTAUFNAHME
        /// <summary>
        /// Wird aufgerufen, wenn auf dem Sidebar der Button "Punktaufnahme" geklickt wird.
        /// Das MainControl wird umgestellt, um Punktaufnahme zu beenden oder abzubrechen. 
        /// Der Sidebar wird gespeichert, um ihn beim Beenden / Abbrechen  der Punktaufnahme wiederherstellen zu können.
        /// EventHandler wird aufgerufen, um z.B. Maincontroller_Uebernahme oder Maincontroller_Abbrechen aufzurufen, 
        /// die in der Zukunft benötigt werden.
        /// </summary>
        /// <param name="e"></param>
        public static void StartPunktaufnahme(EventArgs e)
        {
            punktaufnahme = true;
            // Ensures currentLayer has at least one Punktgruppe. This needs currentLayer, usually
            // from SetCurrentLayer.
            PrepareCurrentLayer();
            
            // Assumes the Sidebar is the container's first child; it is kept so EndPunktaufnahme
            // can put it back.
            currentSidebar = (Sidebar)mainControl.gdMainContainer.Children[0];
            

            mainControl.gdMainContainer.Children.Clear();

            PunktaufnahmeBeenden punktaufnahmeBeenden = new PunktaufnahmeBeenden();

            // Nothing has been recorded yet, so deleting is disabled until DoPunktaufnahme enables
            // it.
            punktaufnahmeBeenden.DisableBtnPunktaufnahmeDeleteLastPoint();
            mainControl.gdMainContainer.Children.Add(punktaufnahmeBeenden);
           
            counterDeleteLastPoint = 0;

            if (PunktaufnahmeStartEvent != null)
            {
                PunktaufnahmeStartEvent(currentLayer, e);
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn auf dem PunktaufnahmeBeenden Control der Button "Punktaufnahme beenden" gedrückt wird.
        /// EventHandler wird aufgerufen, um z.B. Maincontroller_Uebernahme oder Maincontroller_Abbrechen aufzurufen, 
        /// Alte Ansicht wird angezeigt (mainControl)
        /// </summary>
        /// <param name="e"></param>
        public static void EndPunktaufnahme(EventArgs e)
        {
            punktaufnahme = false;

            if (PunktaufnahmeEndEvent != null)
            {
                // The sender is punktaufnahmeBeendenWindow, which is null after Reset unless set
                // elsewhere.
                PunktaufnahmeEndEvent(punktaufnahmeBeendenWindow, e);

            }

            mainControl.gdMainContainer.Children.Clear();
            mainControl.gdMainContainer.Children.Add(currentSidebar);
        }

        public static void PunktaufnahmeDeleteLastPoint(EventArgs e)
        {
            // Handlers run before the point is removed.
            if (PunktaufnahmeDeleteLastPointEvent != null)
                PunktaufnahmeDeleteLastPointEvent(currentLayer, e);

                // Removes the last point of the last group, rebuilds the XML and saves it, then
                // writes the layer back into controlLayers by Identifikator.
                Punktgruppe lastPunktgruppe = currentLayer.GetLastPunktgruppe();
                lastPunktgruppe.DeleteLastPoint();
                currentLayer.CreateXml();
                currentLayer.SaveOrCreateXmlFile();
                controlLayers.UpdateLayer(currentLayer);
                counterDeleteLastPoint--;
                // Example: after three recorded points the counter is 3; the third delete brings
                // it to 0 and disables the button, so only points from this session can be
                // removed.
                if (counterDeleteLastPoint <= 0)
                {
                    // Assumes PunktaufnahmeBeenden is still the container's first child.
                    PunktaufnahmeBeenden punktaufnahmeBeenden = (PunktaufnahmeBeenden)mainControl.gdMainContainer.Children[0];

                    punktaufnahmeBeenden.DisableBtnPunktaufnahmeDeleteLastPoint();
                }
        }

        /// <summary>
        /// Schreibt den gemessenen Zielpunkt in die XML-Datei
        /// 
        /// </summary>
        /// <param name="point"></param>
        public static void DoPunktaufnahme(CL_obmenoPoint_Hoba point)
        {
            Punktgruppe lastPunktgruppeHorizontal = currentLayer.GetLastPunktgruppe();


            // Creates the first group when the layer has none, so the next GetLastPunktgruppe
            // cannot return null.
            if (lastPunktgruppeHorizontal == null)
            {
                currentLayer.AddPunktgruppe(new Punktgruppe());
            }
                

            Punktgruppe lastPunktgruppeVertikal = currentLayer.GetLastPunktgruppe();
            // Points always go into the last group.
            lastPunktgruppeVertikal.Punktliste.Add(point);
            currentLayer.SaveOrCreateXmlFile();
            
            // Keeps the list entry pointing at the edited layer; if its Identifikator is not in
            // the list, nothing is stored.
            controlLayers.UpdateLayer(currentLayer);

            // Each recorded point raises the counter by one and enables the delete button.
            counterDeleteLastPoint++;
            PunktaufnahmeBeenden pb = (PunktaufnahmeBeenden)mainControl.gdMainContainer.Children[0];
            pb.EnableBtnPunktaufnahmeDeleteLastPoint();
        }

        public static void Sidebar_DisablePunktaufnahme(bool State)
        {
            // Ignored when no sidebar exists yet.
            if (currentSidebar != null) currentSidebar.DisablePunktaufnahme(State);
        }
        public static void LayerChanged(EventArgs e)
        {
            if (EvdaVex.Maincontroller.LayerChangedEvent != null)
                EvdaVex.Maincontroller.LayerChangedEvent(currentLayer, e);
        }
        #endregion

        #region HOMOGENBEREICHSASSISTENT

        public static void HomogenbereichsassistentEnd(EventArgs e)
        {
            if (EvdaVex.Maincontroller.HomogenbereichsassistentEndEvent != null)
            {
                EvdaVex.Maincontroller.HomogenbereichsassistentEndEvent(mainControl, e);
            }
        }

        public static void HomogenbereichsassistentMinimize(EventArgs e)
        {
            if (EvdaVex.Maincontroller.HomogenbereichsassistentMinimizeEvent != null)
            {
                EvdaVex.Maincontroller.HomogenbereichsassistentMinimizeEvent(mainControl, e);
            }
        }
        public static void HomogenbereichsassistentMaximize(EventArgs e)
        {
            if (EvdaVex.Maincontroller.HomogenbereichsassistentMaximizeEvent != null)
            {
                EvdaVex.Maincontroller.HomogenbereichsassistentMaximizeEvent(mainControl, e);
            }
        }

        #endregion

        #region SELECT HOMOGENBEREICH
        /// <summary>
        /// Methode wird aufgerufen wenn der aktuell gewählte Layer verändert wird (i.d.R. durch Auswahl des Homogenbereichs ODER Zurücksetzen der Auswahl des Homogenbereichs)
        /// </summary>
        public static void SetCurrentLayer()
        {           
            // Removes layers with no groups or with no points in their first group; only the first
            // group is checked. They are collected first because removing from a List while
            // enumerating it throws.
            List<XML_Layer_HobA> tmpLayersToBeDeleted = new List<XML_Layer_HobA>();
            foreach (var layer in controlLayers.Layers)
                if (layer.Punktgruppenliste.Count == 0 || (layer.Punktgruppenliste.Count != 0 && layer.Punktgruppenliste[0].Punktliste.Count == 0))
                    tmpLayersToBeDeleted.Add(layer);
            foreach (var layer in tmpLayersToBeDeleted)
                controlLayers.Layers.Remove(layer);    
    
            // Example: Benennung "A" and "B" look up "HobA__A__B". If it is not found, a new layer
            // is created, added to the list and made current.
            var layerBezeichnung = controlLayers.CreateLayerBezeichnung(Global.HbaOben.Benennung, Global.HbaUnten.Benennung);
            Maincontroller.currentLayer = controlLayers.GetLayer(layerBezeichnung);
            if (currentLayer == null)
            {
                currentLayer = controlLayers.CreateLayer(Global.HbaOben.Benennung, Global.HbaUnten.Benennung);
                controlLayers.AddLayer(currentLayer);
            }
        }

        /// <summary>
        /// Diese Methode wird aufgerufen wenn der HomogenBereich 'homoBereich' in Auswahl für ein Layer ausgewählt wurde
        /// </summary>
        public static void ClickHbaSelectionImagesHomogenbereich(object sender, EventArgs e)
        {
            if (Maincontroller.HbaSelectionImagesHomogenbereichClickedEvent != null)
                Maincontroller.HbaSelectionImagesHomogenbereichClickedEvent(sender, e);
        }

        public static void OpenHbaSelectionImages(EventArgs e)
        {
            if (Maincontroller.HbaSelectionImagesOpenedEvent != null)
                Maincontroller.HbaSelectionImagesOpenedEvent( mainControl, e);
        }

        public static void CloseHbaSelectionImages(EventArgs e)
        {
            if (Maincontroller.HbaSelectionImagesClosedEvent != null)
                Maincontroller.HbaSelectionImagesClosedEvent(mainControl, e);
        }

        public static void ToggleShowAllLayers(EventArgs e)
        {
            // Toggles before raising, so handlers receive the new value as the boxed sender.
            ShowAllLayers = !ShowAllLayers;
            if (ShowAllLayersToggledEvent != null)
                EvdaVex.Maincontroller.ShowAllLayersToggledEvent(ShowAllLayers, e);
        }

        private static void PrepareCurrentLayer()
        {
            // Adds an empty group only when the layer has none, so the first recorded point has a
            // group to go into.
            if( currentLayer.Punktgruppenliste.Count == 0)
            {
                currentLayer.AddPunktgruppe(new Punktgruppe());
            }
        }

        #endregion
    }
}
