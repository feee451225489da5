/*
 * User control showing the description of a selected point or line, with edit and attachment
 * buttons, or only a name or layer label for other selections. A Set overload fills it and makes
 * it visible, and Clear empties and hides it. Only the overloads taking a PaL store a target
 * object and the store, and the click handlers then write changes back to that target and save
 * through PaL. The label-only overloads collapse the buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using obmeno.PaL;
using obmeno.Geo.Source.Dialoge.Editor;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using obmeno.WPF;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.Control;
using obmeno.Plan;

namespace BrilaZa.Source.Arbeiten
{
    public partial class UC_Arbeiten_Beschreibung : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Document from the last Set call; the edit button uses it to redraw a line's description.
        /// </summary>
        vdDocument VD_Document;
        /// <summary>
        /// Store whose Save persists edits. It is set only by the two overloads taking it and
        /// cleared by Clear.
        /// </summary>
        CL_obmenoPointsAndLines PaL;

        /// <summary>
        /// The first two Set overloads leave at most one of OBMENO_Point and OBMENO_Line non-null;
        /// both handlers check the line first.
        /// </summary>
        public CL_obmenoPoint OBMENO_Point { get; private set; }
        public CL_obmenoLine OBMENO_Line { get; private set; }

        public UC_Arbeiten_Beschreibung()
        {
            this.InitializeComponent();
        }

        #region Property.Visibility_OBMENO

        // Using a DependencyProperty as the backing store for Visibility_IsOBMENO.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty Visibility_IsOBMENOProperty = DependencyProperty.Register("Visibility_IsOBMENO",
            typeof(Visibility), typeof(UC_Arbeiten_Beschreibung), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Visible for point and line targets and Collapsed for the label-only overloads; it
        /// controls the edit and attachment buttons.
        /// </summary>
        public Visibility Visibility_IsOBMENO
        {
            get { return (Visibility)GetValue(Visibility_IsOBMENOProperty); }
            set { SetValue(Visibility_IsOBMENOProperty, value); }
        }
        #endregion Property.Visibility_OBMENO

        #region property Text
        // Using a DependencyProperty as the backing store for Text.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(UC_Arbeiten_Beschreibung), new PropertyMetadata(string.Empty));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                SetValue(TextProperty, value);
            }
        }
        #endregion property Text

        public void Set(CL_obmenoPoint _OBMENO_Point, CL_obmenoPointsAndLines _PaL, vdDocument _vdDocument)
        {
            VD_Document = _vdDocument;
            PaL = _PaL;

            this.OBMENO_Line = null;
            this.OBMENO_Point = _OBMENO_Point;


            // Text starts as the stored description, and btn_Edit_Click edits it from here.
            this.Text = OBMENO_Point.Attributes.Description;
            this.Visibility = System.Windows.Visibility.Visible;
            this.Visibility_IsOBMENO = System.Windows.Visibility.Visible;
        }

        public void Set(CL_obmenoLine _OBMENO_Line, CL_obmenoPointsAndLines _PaL, vdDocument _vdDocument)
        {
            VD_Document = _vdDocument;
            PaL = _PaL;

            this.OBMENO_Point = null;
            this.OBMENO_Line = _OBMENO_Line;

            // The line overload mirrors the point overload, clearing the point so only the line is
            // edited.
            this.Text = OBMENO_Line.Attributes.Description;
            this.Visibility = System.Windows.Visibility.Visible;
            this.Visibility_IsOBMENO = System.Windows.Visibility.Visible;
        }
        

        /// <summary>
        /// Shows only the point number; the edit and attachment buttons are collapsed and PaL,
        /// OBMENO_Point and OBMENO_Line are left unchanged.
        /// </summary>
        public void Set(CL_obmenoPoint _OBMENO_Point, vdDocument _vdDocument)
        {
            VD_Document = _vdDocument;

            this.Text = "Name: " + _OBMENO_Point.Attributes.PointNo;
            this.Visibility = System.Windows.Visibility.Visible;
            this.Visibility_IsOBMENO = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// If the handle resolves to no figure, vdFig is null and the whole name expression is
        /// null, so the text is just "Layer: ".
        /// </summary>
        public void Set(vdHandle VdHandleFigure, vdDocument _vdDocument)
        {
            vdFigure vdFig = (vdFigure)_vdDocument.FindFromHandle(VdHandleFigure, typeof(vdFigure));

            VD_Document = _vdDocument;

            this.Text = "Layer: " + vdFig?.Layer.Name;
            this.Visibility = System.Windows.Visibility.Visible;
            this.Visibility_IsOBMENO = System.Windows.Visibility.Collapsed;
        }

        public void Clear()
        {
            VD_Document = null;
            PaL = null;

            this.OBMENO_Point = null;
            this.OBMENO_Line = null;

            this.Text = string.Empty;

            // Hidden rather than Collapsed keeps the control's space in the layout.
            this.Visibility = System.Windows.Visibility.Hidden;
        }

        void btn_Edit_Click(object sender, RoutedEventArgs e)
        {
            // The editor opens on the current text, and its result replaces Text before being
            // copied to the target.
            Text = UC_Editor.Edit_Beschreibung(Text);

            // A line redraws its description in VD_Document. A point calls Attributes.Update with
            // its unchanged code and layer name and the new text.
            if (OBMENO_Line != null)
            {
                OBMENO_Line.Attributes.Description = Text;
                OBMENO_Line.UpdateLineDescription(VD_Document);
            }
            else if (OBMENO_Point != null)
            {
                OBMENO_Point.Attributes.Description = Text;
                OBMENO_Point.Attributes.Update(OBMENO_Point.Attributes.Code, Text, OBMENO_Point.Attributes.Layername);
            }

            // The store is saved after the attribute change.
            PaL.Save();
        }

        void btn_Attachment_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the current attachment of the line or, if there is none, of
            // the point.
            BrilaZa_Dialog_Anlage dlgA = null;

            if (OBMENO_Line != null)
                dlgA = new BrilaZa_Dialog_Anlage(OBMENO_Line.Attributes.Attachment);
            else if (OBMENO_Point != null)
                dlgA = new BrilaZa_Dialog_Anlage(OBMENO_Point.Attributes.Attachment);

            // Owner ties the modal dialog to this control's window.
            dlgA.Owner = Window.GetWindow(this);
            dlgA.ShowDialog();
            dlgA.BringIntoView();
            Visibility = System.Windows.Visibility.Visible;

            // A null m_FilePath leaves the attachment unchanged.
            if (dlgA.viewmodel.m_FilePath != null)
            {
                // The media folder prefix plus a backslash is removed, so
                // "<Medien_Path>\photo.jpg" is stored as "photo.jpg"; paths outside that folder
                // stay whole.
                string csFilePath = dlgA.viewmodel.m_FilePath.Replace(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Medien_Path + "\\", string.Empty);

                if (OBMENO_Line != null)
                {
                    // Only a changed path is written and saved. If the new path is empty, the file
                    // in m_csFilePathToMove is passed to Dateihandling.CurrentToDeleted.
                    if (csFilePath != OBMENO_Line.Attributes.Attachment)
                    {
                        OBMENO_Line.Attributes.Attachment = csFilePath;
                        OBMENO_Line.Attributes.UpdateAttachment(csFilePath);
                        PaL.Save();

                        // DELETE PATH
                        if(string.IsNullOrEmpty(OBMENO_Line.Attributes.Attachment))
                            BrilaZa_Tools.Dateihandling.CurrentToDeleted(dlgA.viewmodel.m_csFilePathToMove);
                    }
                }
                else if (OBMENO_Point != null)
                {
                    // Same steps for a point: the attribute and UpdateAttachment get the path, PaL
                    // is saved, and an empty path hands m_csFilePathToMove to CurrentToDeleted.
                    if (csFilePath != OBMENO_Point.Attributes.Attachment)
                    {
                        OBMENO_Point.Attributes.Attachment = csFilePath;
                        OBMENO_Point.Attributes.UpdateAttachment(csFilePath);
                        PaL.Save();

                        // DELETE PATH
                        if (string.IsNullOrEmpty(OBMENO_Point.Attributes.Attachment))
                            BrilaZa_Tools.Dateihandling.CurrentToDeleted(dlgA.viewmodel.m_csFilePathToMove);

                    }
                }
            }
        }
    }
}
