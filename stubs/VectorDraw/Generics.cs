// Stand-in for the CAD library's generic collections (VectorDraw.Generics): the library is a whole
// CAD system that no registry serves. The array type the point lists build on. It enumerates a
// snapshot, so that a collection may be changed while it is enumerated, as the project's code does.
using System.Collections;
using System.Collections.Generic;

namespace VectorDraw.Generics
{
    public class vdArray<T> : List<T>, IEnumerable<T>
    {
        public vdArray() { }
        public vdArray(int capacity) : base(capacity) { }
        public vdArray(IEnumerable<T> items) : base(items) { }

        public void AddItem(T item) { Add(item); }
        public bool RemoveItem(T item) { return Remove(item); }
        public void RemoveAll() { Clear(); }

        public new List<T>.Enumerator GetEnumerator() { return new List<T>(this).GetEnumerator(); }
        IEnumerator<T> IEnumerable<T>.GetEnumerator() { return GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
