namespace Turbo
{
    public static class IntegerExtensions
    {
		/// <summary>
		/// Displays the with ordinal.
		/// </summary>
		/// <returns>The with ordinal.</returns>
        public static string DisplayWithOrdinal(this int num)
        {
            return num + Ordinal(num);
        }

        /// <summary>
        /// Ordinal the specified num.
        /// </summary>
        /// <returns>The ordinal.</returns>
        /// <param name="num">Number.</param>
        public static string Ordinal(this int num)
		{
			// Zero and negatives get no suffix.
			if (num <= 0) return "";

            //special cases for 11,12,13
			var remainder = num % 100;
            switch(remainder)
			{
				case 11:
				case 12:
				case 13:
					return "th";
			}

			// Gives e.g. 21 "st", 22 "nd", 103 "rd".
			var last = num % 10;
			switch(last)
			{
				case 1:
					return "st";
				case 2:
					return "nd";
				case 3:
					return "rd";
				default:
					return "th"; 
			}
		}
    }
}
