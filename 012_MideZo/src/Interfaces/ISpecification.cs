/*
 * Generic predicate contract; the in modifier makes it contravariant, so an ISpecification<object>
 * works where an ISpecification<string> is expected.
 */
namespace MideZo.Interfaces
{
    public interface ISpecification<in T> where T : class
    {
        bool IsSatisfied(T item);
    }
}
