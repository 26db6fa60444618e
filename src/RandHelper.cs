using System;

namespace TextMagic
{
	public static class RandHelper
	{
		private static Random random = new Random();

		/// <summary>
		/// A random number from 0 to n - 1.
		/// </summary>
		public static int Rand(int n)
		{	return random.Next(n);
		}
	}
}
