/*
 * Tests whether a figure's runtime type is exactly one of up to seven types given at construction.
 * Each longer constructor chains to the next shorter one and sets only its own slot, so unused
 * slots stay null.
 */
using System;
using VectorDraw.Professional.vdPrimaries;
using MideZo.Interfaces;

namespace MideZo.Data
{
    public class TypeSpecification : ISpecification<vdFigure>
    {
        /// <summary>
        /// Slots left null never match, since GetType never returns null.
        /// </summary>
        private readonly Type _type1;
        private readonly Type _type2;
        private readonly Type _type3;
        private readonly Type _type4;
        private readonly Type _type5;
        private readonly Type _type6;
        private readonly Type _type7;

        public TypeSpecification(Type type1)
        {
            _type1 = type1;
        }

        /// <summary>
        /// E.g. (vdLine, vdPolyline) runs the one-type constructor for _type1, then sets _type2;
        /// _type3 to _type7 stay null.
        /// </summary>
        public TypeSpecification(Type type1, Type type2)
            : this(type1)
        {
            _type2 = type2;
        }

        public TypeSpecification(Type type1, Type type2, Type type3)
            : this(type1, type2)
        {
            _type3 = type3;
        }

        public TypeSpecification(Type type1, Type type2, Type type3, Type type4)
            : this(type1, type2, type3)
        {
            _type4 = type4;
        }

        public TypeSpecification(Type type1, Type type2, Type type3, Type type4, Type type5)
            : this(type1, type2, type3, type4)
        {
            _type5 = type5;
        }

        public TypeSpecification(Type type1, Type type2, Type type3, Type type4, Type type5, Type type6)
            : this(type1, type2, type3, type4, type5)
        {
            _type6 = type6;
        }

        public TypeSpecification(Type type1, Type type2, Type type3, Type type4, Type type5, Type type6, Type type7)
            : this(type1, type2, type3, type4, type5, type6)
        {
            _type7 = type7;
        }

        public bool IsSatisfied(vdFigure item)
        {
            // Exact comparison: a subclass of a listed type is not accepted. A null item throws
            // NullReferenceException here.
            var type = item.GetType();

            // A type passed twice simply fills two slots and matches as once.
            if (type == _type1 || type == _type2 || type == _type3 || type == _type4 ||
                type == _type5 || type == _type6 || type == _type7)
            {
                return true;
            }

            return false;
        }
    }
}
