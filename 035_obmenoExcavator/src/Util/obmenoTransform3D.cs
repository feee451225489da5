using System;
using System.Numerics;
using aldenor.GEO;

namespace obmeno.Excavator.Util
{
    class obmenoTransform3D
    {
        /// <summary>
        /// Returns the point before rotation by the given angles in degrees. It applies -alpha
        /// about X, then -beta about Y, then -gamma about Z, which undoes a rotation done about Z,
        /// then Y, then X. The work is done in float precision.
        /// </summary>
        public static Point3D GetOriginalPoint(Point3D Point, double Alpha, double Beta, double Gamma )
        {
            // Vector3-Objekt für den Punkt erstellen
            Vector3 vec = new Vector3((float)Point.X, (float)Point.Y, (float)Point.Z);

               // Rotationswinkel in Radiant umwandeln
            float alpha = (float)(Alpha * Math.PI / 180.0);
            float beta = (float)(Beta * Math.PI / 180.0);
            float gamma = (float)(Gamma * Math.PI / 180.0);

                // Rotationsmatrizen in umgekehrter Reihenfolge erstellen
            Matrix4x4 rotX = Matrix4x4.CreateRotationX(-alpha);
            Matrix4x4 rotY = Matrix4x4.CreateRotationY(-beta);
            Matrix4x4 rotZ = Matrix4x4.CreateRotationZ(-gamma);

                // Rotationsmatrizen zu einer gemeinsamen Transformationsmatrix kombinieren
            Matrix4x4 inverseRotMatrix = rotX * rotY * rotZ;


                // Original-Punkt berechnen
            Vector3 originalVec = Vector3.Transform(vec, inverseRotMatrix);


                   // Original-Punkt als GEO.Point3D zurückgeben
            return new Point3D(originalVec.X, originalVec.Y, originalVec.Z);
            }
    }
}
