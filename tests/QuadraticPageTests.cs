/*
 * Posts the quadratic and circle forms of the page and reads the answers back from its labels.
 */
using System.Net;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 1 and 2: 001_WebForm1/WebForm1.aspx, calling the service over SOAP.</summary>
	public class QuadraticPageTests
	{
		[Fact]
		public void RootsShowBothRoots()
		{
			PageClient page = new PageClient("/001_WebForm1/WebForm1.aspx");
			// For x² - 3x + 2 the discriminant is 9 - 8 = 1, giving (3 ± 1) / 2, so x1 is 2 and x2
			// is 1.
			Assert.Equal(HttpStatusCode.OK, page.Click("Button1", "TextBox1", "1", "TextBox2", "-3", "TextBox3", "2"));
			Assert.Equal("方程的第一个根：x1= 2", page.Label("Label4"));
			Assert.Equal("方程的第二个根：x2= 1", page.Label("Label5"));
		}

		[Fact]
		public void CircleShowsTheArea()
		{
			PageClient page = new PageClient("/001_WebForm1/WebForm1.aspx");
			Assert.Equal(HttpStatusCode.OK, page.Click("Button2", "TextBox4", "2"));
			// π · 2² = 12.566370614359172, shown with 15 significant digits.
			Assert.Equal("圆的面积：S = 12.5663706143592", page.Label("Label7"));
		}

		[Fact]
		public void NonNumericInputShowsAMessage()
		{
			PageClient page = new PageClient("/001_WebForm1/WebForm1.aspx");
			// An empty coefficient counts as non-numeric, like "abc", and the page still answers
			// 200.
			Assert.Equal(HttpStatusCode.OK, page.Click("Button1", "TextBox1", "1", "TextBox2", "", "TextBox3", "2"));
			Assert.Equal("请输入数字系数", page.Label("Label4"));
			Assert.Equal(HttpStatusCode.OK, page.Click("Button2", "TextBox4", "abc"));
			Assert.Equal("请输入数字半径", page.Label("Label7"));
		}
	}
}
