namespace MinoTra
{
    /// <summary>
    /// Bicubic interpolation in one grid cell from the values and slopes at its four corners
    /// (0 BL, 1 BR, 2 TR, 3 TL). Init sets the cell origin (BL), bcucof the coefficients and
    /// the cell size, bcuint gives the value at a point. The state is shared (static), so the
    /// coefficients of the last cell set up stay in use for following points of that cell.
    /// </summary>
    internal static class Bicu
    {
        private static double m_x0, m_y0, m_d1 = 1, m_d2 = 1;
        private static double[,] m_c = new double[4, 4];

        public static void Init(double x0, double y0)
        {
            m_x0 = x0;
            m_y0 = y0;
        }

        /// <summary>
        /// y values, y1 slopes along x, y2 slopes along y, y12 cross slopes at the corners;
        /// d1, d2 the cell size along x and y.
        /// </summary>
        public static void bcucof(double[] y, double[] y1, double[] y2, double[] y12, double d1, double d2)
        {
            m_d1 = d1;
            m_d2 = d2;
            // Corner data on the unit square: F = [[f00 f01 fy00 fy01] [f10 f11 fy10 fy11]
            // [fx00 fx01 fxy00 fxy01] [fx10 fx11 fxy10 fxy11]], coefficients C = M·F·Mᵀ.
            double[,] F =
            {
                { y[0], y[3], y2[0] * d2, y2[3] * d2 },
                { y[1], y[2], y2[1] * d2, y2[2] * d2 },
                { y1[0] * d1, y1[3] * d1, y12[0] * d1 * d2, y12[3] * d1 * d2 },
                { y1[1] * d1, y1[2] * d1, y12[1] * d1 * d2, y12[2] * d1 * d2 }
            };
            double[,] M = { { 1, 0, 0, 0 }, { 0, 0, 1, 0 }, { -3, 3, -2, -1 }, { 2, -2, 1, 1 } };
            double[,] MF = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        MF[i, j] += M[i, k] * F[k, j];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                        s += MF[i, k] * M[j, k];
                    m_c[i, j] = s;
                }
        }

        public static double bcuint(double x, double y)
        {
            double t = (x - m_x0) / m_d1;
            double u = (y - m_y0) / m_d2;
            double ansy = 0;
            for (int i = 3; i >= 0; i--)
                ansy = t * ansy + ((m_c[i, 3] * u + m_c[i, 2]) * u + m_c[i, 1]) * u + m_c[i, 0];
            return ansy;
        }
    }

    /// <summary>
    /// Bilinear interpolation between the four corner values of one cell (shared state).
    /// </summary>
    internal static class Bilin
    {
        private static Cell m_cell = new Cell();

        public static void Init(Cell cell)
        {
            m_cell = cell.Clone();
        }

        public static double bLinInt(double x, double y)
        {
            double t = (x - m_cell.BL.x) / (m_cell.TR.x - m_cell.BL.x);
            double u = (y - m_cell.BL.y) / (m_cell.TR.y - m_cell.BL.y);
            return (1 - t) * (1 - u) * m_cell.BL.u + t * (1 - u) * m_cell.BR.u + t * u * m_cell.TR.u + (1 - t) * u * m_cell.TL.u;
        }
    }
}
