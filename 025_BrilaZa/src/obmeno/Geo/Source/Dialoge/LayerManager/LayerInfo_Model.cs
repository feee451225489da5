/*
 * Adapts one VectorDraw layer for a data-bound layer list. Name, On, Frozen and Lock read and
 * write the layer itself, while Aktiv is a flag held only in this object. Each accepted change
 * raises a property notification and then redraws through UpdateLayer. While Aktiv is true,
 * changes to the other four properties are dropped.
 */
using VectorDraw.Professional.vdPrimaries;

namespace obmeno.Geo.Source.Dialoge.LayerManager
{
    public class LayerInfo_Model : BrilaZa.Source.BrilaZa_ViewmodelBase
    {

        private readonly vdLayer _Layer;


        /// <summary>
        /// Set from the document once in the constructor and afterwards only through the Aktiv
        /// setter, so it is not re-read when the document's active layer changes.
        /// </summary>
        private bool _Aktiv = false;

        public LayerInfo_Model(vdLayer layer)
        {
            _Layer = layer;

            // Layers are matched by name. Because the field starts false, an active layer goes
            // through the setter here, so construction already raises a notification and redraws.
            Aktiv = _Layer.Document.ActiveLayer.Name == _Layer.Name;


        }




        public string Name
        {
            get { return _Layer.Name; }
            set
            {
                if (value != _Layer.Name)
                {
                    // Renaming is refused while Aktiv, and the setter then returns without raising
                    // a notification.
                    if (!Aktiv)
                    {
                        _Layer.Name = value;
                        NotifyPropertyChanged();
                        UpdateLayer();
                    }
                }
            }
        }


        public bool Aktiv
        {
            get { return _Aktiv; }
            set
            {
                // Only this object's flag changes here; the document's active layer is not
                // switched.
                if (value != _Aktiv)
                {
                    _Aktiv = value;
                    NotifyPropertyChanged();
                    UpdateLayer();

                }
            }
        }

        public bool On
        {
            get { return _Layer.On; }
            set
            {
                if (value != _Layer.On)
                {
                    if (!Aktiv)
                    {
                        _Layer.On = value;
                        NotifyPropertyChanged();
                        UpdateLayer();
                    }
                }
            }
        }

        public bool Frozen
        {
            get { return _Layer.Frozen; }
            set
            {
                if (value != _Layer.Frozen)
                {
                    if (!Aktiv)
                    {
                        _Layer.Frozen = value;
                        NotifyPropertyChanged();
                        UpdateLayer();
                    }

                }
            }
        }

        public bool Lock
        {
            get { return _Layer.Lock; }
            set
            {
                if (value != _Layer.Lock)
                {
                    if (!Aktiv)
                    {
                        _Layer.Lock = value;
                        NotifyPropertyChanged();
                        UpdateLayer();
                    }

                }
            }
        }




        /// <summary>
        /// Update, then Invalidate, then Redraw(false) on the owning document, so the changed layer
        /// state shows in the drawing.
        /// </summary>
        private void UpdateLayer()
        {

            _Layer.Update();
            _Layer.Invalidate();
            _Layer.Document.Redraw(false);

        }


    }
}
