using System;

namespace libSedMLRunner
{
    /// <summary>Three values of one kind, such as the x, y and z arrays of a surface.</summary>
    [Serializable()]
    public class Tripple<T>
    {
        public Tripple(T x, T y, T z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public T X { get; set; }
        public T Y { get; set; }
        public T Z { get; set; }
    }
}
