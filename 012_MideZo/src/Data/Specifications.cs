/*
 * Provides one shared set of figure type filters, built on first use of Instance; each filter is a
 * TypeSpecification accepting only the listed figure classes.
 */
using System;
using VectorDraw.Professional.vdFigures;

namespace MideZo.Data
{
    public sealed class Specifications
    {
        /// <summary>
        /// Lazy with default settings builds the instance once, even when several threads read
        /// Instance at the same time.
        /// </summary>
        private static readonly Lazy<Specifications> Lazy =
            new Lazy<Specifications>(() => new Specifications());

        public static Specifications Instance => Lazy.Value;

        private Specifications()
        {
            LinearObjects = new TypeSpecification(
                type1: typeof(vdLine),
                type2: typeof(vdPolyline),
                type3: typeof(vdArc),
                type4: typeof(vdCircle),
                type5: typeof(vdEllipse));

            // DgmInfo takes this filter for its border edges.
            LineObjects = new TypeSpecification(
                type1: typeof(vdLine),
                type2: typeof(vdPolyline));

            PointObjects = new TypeSpecification(
                type1: typeof(vdPoint));

            BlockRefObjects = new TypeSpecification(
                type1: typeof(vdInsert));

            // LinearObjects plus points and block inserts: seven types, the most one
            // TypeSpecification can hold.
            DgmInputObjects = new TypeSpecification(
                type1: typeof(vdLine),
                type2: typeof(vdPolyline),
                type3: typeof(vdArc),
                type4: typeof(vdCircle),
                type5: typeof(vdEllipse),
                type6: typeof(vdPoint),
                type7: typeof(vdInsert));
        }

        public TypeSpecification LinearObjects { get; }

        public TypeSpecification LineObjects { get; }

        public TypeSpecification PointObjects { get; }

        public TypeSpecification BlockRefObjects { get; }

        public TypeSpecification DgmInputObjects { get; }

    }
}
