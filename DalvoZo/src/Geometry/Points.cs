namespace Geometry
{
    internal partial class Points
    {
        /// <summary>
        /// Value type with three public integer fields; assignment copies all three.
        /// </summary>
        public struct Point3D
        {
            public int X;

            public int Y;

            public int Z;
        }
    }
}
