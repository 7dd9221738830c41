/*
 * Holds a two-dimensional X,Y sector position and can parse one from comma-separated text.
 */
using System;
namespace StarTrek.World {
	
	public class SectorPoint
	{
		public int X;
		public int Y;
		
		public SectorPoint(int X, int Y)
		{
			this.X = X;
			this.Y = Y;
		}

        /// <summary>
        /// Only the first two fields are read, so "3,4" and "3,4,9" both give (3,4); a field that
        /// is not a number throws ArgumentException.
        /// </summary>
        public static SectorPoint ParseVector(string currentline)
        {
            int[] ints = new int[3];
            string[] split = currentline.Split(",".ToCharArray());
            if (!int.TryParse(split[0], out ints[0]) ||
                !int.TryParse(split[1], out ints[1]))
            {
                throw new ArgumentException("Invalid Vector");
            }
            return new SectorPoint(ints[0], ints[1]);
        }
	}
}
