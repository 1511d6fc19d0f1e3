/*
 * Calls each of several Calterel.Utilities helpers once, on a sample anonymous object or word
 * array, and prints each result after a fixed-width label.
 */
using System;
using System.Linq;
using Calterel.Utilities;

namespace UtilitiesExample
{
	public static class Program
	{
		public static void Main()
		{
			var book = new { Title = "A Tale of Two Cities", Pages = 448.0 };
			string[] words = { "apple", "avocado", "bean", "beet", "cherry" };

			Console.WriteLine("FormatWith:      " + "{Title} has {Pages:0} pages".FormatWith(book));
			Console.WriteLine("Clip:            " + book.Title.Clip(10, true));
			Console.WriteLine("EverythingAfter: " + "report.final.pdf".EverythingAfter('.', true));
			Console.WriteLine("ToBinaryString:  " + 42.ToBinaryString());
			// Page 1 with size 2 skips two words and takes two, giving bean and beet, which
			// ToStringList joins with a comma and a space.
			Console.WriteLine("ToPagedList:     " + words.AsQueryable().ToPagedList(1, 2).ToStringList());
			Console.WriteLine("GroupByMany:     " + words.GroupByMany(w => w[0]).ToStringList());
			Console.WriteLine("Coalesce:        " + Util.Coalesce(null, "first non-null", "second"));
			Console.WriteLine("GenerateMD5Hash: " + Security.GenerateMD5Hash("password", "salt"));
		}
	}
}
