using System;
namespace StarTrek.World {
	
	/// <summary>
	/// The quadrant point reference is for obtaining and reporting on quadrants within a given galaxy
	/// as well as storing the existance of quadrants in ones knowledge.
	/// </summary>
	public class QuadrantPoint
	{
		public int X;
		public int Y;
		public int Z;
		
		public QuadrantPoint(int X, int Y, int Z)
		{
			this.X = X;
			this.Y = Y;
			this.Z = Z;
		}
        
        public static QuadrantPoint ParseVector(string currentline)
        {
            int[] ints= new int[3];
            string[] split= currentline.Split(",".ToCharArray());
            if(!int.TryParse(split[0],out ints[0]) ||
               !int.TryParse(split[1],out ints[1]) ||
               !int.TryParse(split[2], out ints[2]))
            {
                throw new ArgumentException("Invalid Vector");
            }
            return new QuadrantPoint(ints[0],ints[1],ints[2]);
        }
	}
}
