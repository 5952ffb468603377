/*
 * Runs from the executable's folder; "add" with name, description, ingredients and time inserts a
 * coffee, "update" with a URL runs an update, then it prints the database version and each item.
 */
using System;
using System.IO;

namespace CoffeeLib.Example
{
	class Program
	{
		static void Main(string[] args)
		{
			Directory.SetCurrentDirectory(AppContext.BaseDirectory);
			if (args.Length == 5 && args[0] == "add")
				new CoffeeDatabase(args[1], args[2], args[3], args[4]).InsertValues();
			AUS aus = new AUS();
			if (args.Length == 2 && args[0] == "update")
			{
				aus.update_download_url = args[1];
				try
				{
					aus.UpdateDB();
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
				}
			}

			Console.WriteLine("version " + aus.getDbVersion());
			foreach (string[] item in new CoffeeLib().getItems())
				Console.WriteLine(string.Join(" | ", item));
		}
	}
}
