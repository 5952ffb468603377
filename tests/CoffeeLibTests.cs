/*
 * Each test runs in a fresh temporary directory that holds a copy of the shipped database.xml and
 * is made the current directory, so library calls that open database.xml by relative path change
 * only that copy. Dispose restores the previous directory and deletes the folder. The tests cover
 * adding and reading coffees, duplicate names in another case, the version, and updates through a
 * local HTTP listener.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace CoffeeLib.Tests
{
	public class CoffeeLibTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor, so start holds the directory from before
		/// the switch.
		/// </summary>
		private string folder = Directory.CreateTempSubdirectory().FullName;
		private string start = Directory.GetCurrentDirectory();

		public CoffeeLibTests()
		{
			File.Copy(Path.Combine(AppContext.BaseDirectory, "database.xml"), Path.Combine(folder, "database.xml"));
			Directory.SetCurrentDirectory(folder);
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(start);
			Directory.Delete(folder, true);
		}

		private void AddTwoCoffees()
		{
			new CoffeeDatabase("Latte", "Espresso with milk", "espresso, milk", "3 min").InsertValues();
			new CoffeeDatabase("Mocha", "With chocolate", "espresso, cocoa", "4 min").InsertValues();
		}

		[Fact]
		public void GetItemsListsEveryCoffeeWithItsFieldsInOrder()
		{
			AddTwoCoffees();

			string[][] items = new CoffeeLib().getItems();

			// Fields come back as name, description, time, ingredients, which is not the
			// constructor's argument order.
			Assert.Equal(new[] { "Latte", "Espresso with milk", "3 min", "espresso, milk" }, items[0]);
			Assert.Equal(new[] { "Mocha", "With chocolate", "4 min", "espresso, cocoa" }, items[1]);
			Assert.Equal(2, items.Length);
		}

		[Fact]
		public void GetItemReadsByPositionAndGivesNothingPastTheLast()
		{
			AddTwoCoffees();
			CoffeeLib lib = new CoffeeLib();

			Assert.Equal(2, lib.ItemCount());
			Assert.Equal("<item><name>Mocha</name><description>With chocolate</description><time>4 min</time>" +
				"<ingredients>espresso, cocoa</ingredients></item>", lib.getItem(1));
			Assert.Equal("Mocha", lib.getName(1));
			// An index past the last item gives an empty string, not an exception.
			Assert.Equal("", lib.getItem(2));

			// Appends a copy of item 0 to the file, and the same instance then reads it as item 2,
			// so each read goes to the file.
			File.WriteAllText("database.xml", lib.getDb().Replace("</CoffeeDatabase>", lib.getItem(0) + "</CoffeeDatabase>"));
			Assert.Equal("Latte", lib.getName(2));
		}

		[Fact]
		public void AddingANameAlreadyThereInAnotherCaseAddsNothing()
		{
			AddTwoCoffees();
			// This name differs from Latte only in case, so InsertValues adds nothing and the
			// first entry keeps its description.
			CoffeeDatabase again = new CoffeeDatabase("LATTE", "Other", "milk", "1 min");
			again.InsertValues();

			Assert.Equal(2, new CoffeeLib().ItemCount());
			Assert.Equal("Espresso with milk", new CoffeeLib().getDescription(0));
			Assert.True(again.ItemExists("lAtTe"));
			Assert.False(again.ItemExists("Cappuccino"));
		}

		[Fact]
		public void GetDbVersionReadsTheShippedVersion()
		{
			Assert.Equal("1.0", new AUS().getDbVersion());
		}

		[Fact]
		public void UpdateDBAddsTheServersCoffeesAfterThoseThere()
		{
			AddTwoCoffees();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:8765/");
			listener.Start();
			// Serves one request with update.xml whatever path is asked for, while UpdateDB below
			// waits for the response.
			Task.Run(() =>
			{
				HttpListenerContext context = listener.GetContext();
				context.Response.OutputStream.Write(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "update.xml")));
				context.Response.Close();
			});
			AUS aus = new AUS();
			aus.update_download_url = "http://127.0.0.1:8765/CoffeeApplication/Update/update.xml";
			aus.UpdateDB();
			listener.Stop();

			string[][] items = new CoffeeLib().getItems();
			// The server's coffees follow the two already present.
			Assert.Equal(new[] { "Latte", "Mocha", "Espresso", "Cappuccino" }, items.Select(item => item[0]));
			Assert.Equal(new[] { "Espresso", "Short and strong", "1 min", "espresso" }, items[2]);
			Assert.False(File.Exists("db.xml"));
		}

		[Fact]
		public void UpdateDBFailsAndLeavesTheDatabaseWhenNoServerAnswers()
		{
			string before = File.ReadAllText("database.xml");
			AUS aus = new AUS();
			// Nothing should be listening on port 1, so the request fails. Assert.Throws needs
			// exactly Exception, and the file must stay unchanged.
			aus.update_download_url = "http://127.0.0.1:1/CoffeeApplication/Update/update.xml";
			Assert.Throws<Exception>(aus.UpdateDB);

			Assert.Equal(before, File.ReadAllText("database.xml"));
		}

		[Fact]
		public void XmlReaderReadsATagsValueOrTheWholeElement()
		{
			XmlReader reader = new XmlReader("<item><name>Latte</name><time>3 min</time></item>");

			Assert.Equal("3 min", reader.getValue("time"));
			// getValue gives the inner text, and getValue_Tag gives the whole element including
			// its tags.
			Assert.Equal("<name>Latte</name>", reader.getValue_Tag("name"));
		}
	}
}
