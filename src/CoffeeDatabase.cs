/*
 * Holds one drink's fields and appends them as a new item element to the database file, unless an
 * item with the same name already exists. Both the check and the insert build fresh CoffeeLib
 * readers over the file.
 */
using System;

namespace CoffeeLib
{
	public class CoffeeDatabase
	{
		private string name;
		private string ingredients;
		private string description;
		private string time;
		private string database_file_name = "database.xml";
		public CoffeeDatabase(string ItemName,
			string ItemDescription,string ItemIngredients, 
			string ItemTime)
		{
			this.name=ItemName;
			this.ingredients=ItemIngredients;
			this.description=ItemDescription;
			this.time=ItemTime;
		}
		/// <summary>
		/// returns if the item name already exists in the database.
		/// </summary>
		public bool ItemExists(string itemName)
		{
			CoffeeLib lib=new CoffeeLib();
			bool Found=false;
			for(int i=0;i<lib.ItemCount();i++)
			{
				// Names are compared after ToUpper, so "Latte" matches "LATTE"; the loop keeps
				// going after a match.
				if(lib.getName(i).ToUpper() == itemName.ToUpper())
					Found=true;
			}
			return Found;
		}
		public void InsertValues()
		{

			if(!this.ItemExists(this.name))
			{
				CoffeeLib lib=new CoffeeLib();

				string original = lib.getDb();
				string replace =	"<item>"+
					"<name>"  + this.name + "</name>" +
					"<description>" + this.description + "</description>" +

					"<time>" + this.time + "</time>" +
					"<ingredients>" + this.ingredients +"</ingredients>" +
					"</item>" +
					"</CoffeeDatabase>" ;

				original = original.Replace("</CoffeeDatabase>",replace);

				// The whole file is rewritten, with the new item placed where the closing root tag
				// was.
				System.IO.File.Delete(database_file_name);
				System.IO.File.WriteAllText(database_file_name,original);
			}
		}

	}
}
