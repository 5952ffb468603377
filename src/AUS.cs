/*
 * Fetches an update fragment, splices it into the local database just before its closing root tag,
 * and reads the database's version. UpdateDB reads the current content through CoffeeLib.getDb,
 * stages the result in db.xml, and rethrows any failure wrapped with the connection message.
 */
using System;
using System.IO;
using System.Net;

namespace CoffeeLib
{
	public class AUS
	{
		public string update_download_url = "http://www.coffee-updates.example/CoffeeApplication/Update/update.xml";

		private string __errorCaption = "An error has occured while trying to update";
		private string __errorText = "An error has occured while trying to update.\n" + 
			"You must be online, to be able to update. " + 
			"Please check your internet connection.";
		private string database_file_name = "database.xml";
		public void UpdateDB()
		{
			try
			{
				
				using WebClient client = new WebClient();
            client.DownloadFile(update_download_url,"db.xml");

            
				string update_xml = File.ReadAllText("db.xml");

                CoffeeLib lib = new CoffeeLib();
				string database = lib.getDb();
                string new_db = database.Replace("</CoffeeDatabase>", update_xml + "</CoffeeDatabase>");

				File.WriteAllText("db.xml",new_db);
                // The old file is deleted first because File.Copy without an overwrite flag fails
                // when the target already exists.
                System.IO.File.Delete(database_file_name);
                System.IO.File.Copy("db.xml", database_file_name);
				System.IO.File.Delete("db.xml");
			}
			catch (Exception e)
			{
				throw new Exception(__errorText, e);
			}
		}
		public string getDbVersion()
		{
			XmlReader reader = new XmlReader(File.ReadAllText(database_file_name));
			// Takes the first version element found anywhere in the file.
			string version = reader.getValue("version");
			return version;
		}
	}
}
