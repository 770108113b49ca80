using System;

namespace jalvoLia
{
    /// <summary>
    /// One upgrade to apply: the row, its price and, for the main and coin rows, the level setter.
    /// </summary>
    public class UpGradeVO
    {
        public int weaponIndex;
        public float cost;
        public Action<int> onUpGrade;
    }
}
