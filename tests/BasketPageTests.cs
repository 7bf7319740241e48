/*
 * Drives the basket page through PageClient with a fresh page per test, so each test starts from
 * empty lists. Button3 adds the name in TextBox1 to ListBox1, and Button1 and Button2 move the
 * selected item between ListBox1 and ListBox2. Button4 moves every item to ListBox2 and Button5
 * moves them all back, and each refusal leaves a message in Label4.
 */
using Xunit;

namespace Tests
{
	/// <summary>Jobs 3 to 7: 002_Borland/WebForm1.aspx, the lists kept in view state.</summary>
	public class BasketPageTests
	{
		/// <summary>
		/// Each name is its own post, so the names land in ListBox1 in the order given.
		/// </summary>
		private static PageClient PageWith(params string[] Goods)
		{
			PageClient page = new PageClient("/002_Borland/WebForm1.aspx");
			foreach (string name in Goods)
			{
				page.Click("Button3", "TextBox1", name);
			}
			return page;
		}

		[Fact]
		public void AddGoods()
		{
			PageClient page = PageWith("Tea", "Milk");
			Assert.Equal(new[] { "Tea", "Milk" }, page.ListBox("ListBox1"));
			Assert.Equal("", page.TextBox("TextBox1"));
			// A name that is already listed is refused: the list stays the same and the typed text
			// stays in TextBox1.
			page.Click("Button3", "TextBox1", "Tea");
			Assert.Equal("已有该商品！", page.Label("Label4"));
			Assert.Equal("Tea", page.TextBox("TextBox1"));
			// An empty name is refused as well, with a different message, and the list is left
			// alone.
			page.Click("Button3", "TextBox1", "");
			Assert.Equal("请输入商品名称！", page.Label("Label4"));
			Assert.Equal(new[] { "Tea", "Milk" }, page.ListBox("ListBox1"));
		}

		[Fact]
		public void BuyOne()
		{
			PageClient page = PageWith("A", "B", "C");
			page.Click("Button1");
			Assert.Equal("请选择要购买的商品！", page.Label("Label4"));
			page.Click("Button1", "ListBox1", "B");
			Assert.Equal(new[] { "A", "C" }, page.ListBox("ListBox1"));
			Assert.Equal(new[] { "B" }, page.ListBox("ListBox2"));
			Assert.Equal("", page.Label("Label4"));
		}

		[Fact]
		public void ReturnOne()
		{
			PageClient page = PageWith("A", "B");
			page.Click("Button2");
			Assert.Equal("您还没有购买商品！", page.Label("Label4"));
			page.Click("Button4");
			page.Click("Button2");
			Assert.Equal("请选择要退回的商品！", page.Label("Label4"));
			page.Click("Button2", "ListBox2", "A");
			Assert.Equal(new[] { "A" }, page.ListBox("ListBox1"));
			Assert.Equal(new[] { "B" }, page.ListBox("ListBox2"));
		}

		[Fact]
		public void BuyAllAndReturnAll()
		{
			PageClient page = PageWith("A", "B", "C");
			page.Click("Button5");
			Assert.Equal("您还没有购买商品！", page.Label("Label4"));
			page.Click("Button1", "ListBox1", "B");
			page.Click("Button4");
			Assert.Equal(new string[0], page.ListBox("ListBox1"));
			// Button4 appends what ListBox1 still holds after the item bought before, so B comes
			// first.
			Assert.Equal(new[] { "B", "A", "C" }, page.ListBox("ListBox2"));
			page.Click("Button4");
			Assert.Equal("您已经购买了所有商品！", page.Label("Label4"));
			page.Click("Button5");
			Assert.Equal(new[] { "B", "A", "C" }, page.ListBox("ListBox1"));
			Assert.Equal(new string[0], page.ListBox("ListBox2"));
		}
	}
}
