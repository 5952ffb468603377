/*
 * Reads drink items from the database file by plain string searches on tag text. Every call
 * rereads the file through getDb; the item count comes from counting name opening tags, and
 * per-item fields come from getItem, which strips leading items off the text and hands the next
 * one to XmlReader.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;

namespace CoffeeLib
{
	public class CoffeeLib
	{
		private string update_download_url = "http://www.coffee-updates.example/Coffee/Update/update.xml";
		private string database_file_name = "database.xml";


		public string[][] getItems()
		{
			Regex x = new Regex("<name>");

			int count = x.Matches(this.getDb()).Count;
			string[][] items = new string[count][];
			for (int i = 0; i < count; i++)
			{
				items[i] = new string[4];
				items[i][0] = this.getName(i);
				items[i][1] = this.getDescription(i);
				items[i][2] = this.getTime(i);
				items[i][3] = this.getIngredients(i);

			}// for
			return items;

		}


		public string getName(int index)
		{
			string item = this.getItem(index);
			XmlReader reader = new XmlReader(item);
			return reader.getValue("name");
		}
		public string getDescription(int index)
		{
			string item = this.getItem(index);
			XmlReader reader = new XmlReader(item);
			return reader.getValue("description");
		}
		public string getTime(int index)
		{
			string item = this.getItem(index);
			XmlReader reader = new XmlReader(item);
			return reader.getValue("time");
		}
		public string getIngredients(int index)
		{
			string item = this.getItem(index);
			XmlReader reader = new XmlReader(item);
			return reader.getValue("ingredients");
		}

		public string getDb()
		{
			return File.ReadAllText(database_file_name);
		}


		public string getNextItem(string _xml)
		{
			XmlReader reader = new XmlReader(_xml);
			string item = reader.getValue_Tag("item");
			return item;
		}

		public string getItem(int index)
		{
			string xml = this.getDb();
			try
			{
				for (int i = 0; i < index; i++)
					xml = xml.Remove(xml.IndexOf("<item>"), this.getNextItem(xml).Length);

				xml = this.getNextItem(xml);
			}
			catch
			{
				// Any failure, such as an index past the last item, yields an empty string.
				xml = "";
			}
			return xml;
		}
		public int ItemCount()
		{
			Regex x = new Regex("<name>");
			int count = x.Matches(this.getDb()).Count;
			return count;

		}
	}

}
