// Stands in for the CAD host's geometry library: a 3D point.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        private readonly double _x;
        private readonly double _y;
        private readonly double _z;

        public Point3d(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public double X
        {
            get { return _x; }
        }

        public double Y
        {
            get { return _y; }
        }

        public double Z
        {
            get { return _z; }
        }
    }
}
