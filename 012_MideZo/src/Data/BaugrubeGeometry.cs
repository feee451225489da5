/*
 * Groups the drawing figures and the upper, humus, lower, form and temporary DGM wrappers of one
 * Baugrube; it only stores references and computes nothing.
 */
using VectorDraw.Professional.vdPrimaries;
using MideZo.Interfaces;

namespace MideZo.Data
{
    public class BaugrubeGeometry
    {
        public vdFigure Form { get; set; }

        public vdFigure Workspace { get; set; }

        public vdFigure BoeschungsKopf { get; set; }

        public IDGMWrapper UpperDGM { get; set; }

        public IDGMWrapper HumusDGM { get; set; }

        public IDGMWrapper LowerDGM { get; set; }

        public IDGMWrapper FormDGM { get; set; }

        public IDGMWrapper TempDGM { get; set; }
    }
}
