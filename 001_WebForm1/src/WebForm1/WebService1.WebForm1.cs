/*
 * Page code-behind that reads equation coefficients and a radius from text boxes, sends them to a
 * SOAP service proxy and writes the returned numbers into labels. OnInit calls InitializeComponent
 * before the base handler, which attaches the two click handlers and the empty Load handler.
 * Button1 fills Label4 and Label5 from two service calls on TextBox1 to TextBox3, and Button2
 * fills Label7 from one call on TextBox4. Each click creates its own proxy, so no service state is
 * kept between requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace WebForm1 {
  [Borland.Delphi.TUnitName("WebForm1")]
  public class TWebForm1 : System.Web.UI.Page {
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.TextBox TextBox3;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.TextBox TextBox4;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.Button Button2;
    /// <summary>
    /// Forces the static initialization of WebForm1.Units.WebForm1 before this page type is first
    /// used.
    /// </summary>
    static TWebForm1() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebForm1.Units.WebForm1).TypeHandle);
    }
    public TWebForm1() {
    }
    private void InitializeComponent() {
      this.Button1.Click += new System.EventHandler(this.Button1_Click);
      this.Button2.Click += new System.EventHandler(this.Button2_Click);
      this.Load += new System.EventHandler(this.Page_Load);
    }
    
    private void Button1_Click(object sender, EventArgs e) {
      localhost1.TWebService1 service;
      double x1;
      double x2;
      string x1Text;
      string x2Text;
      service = new localhost1.TWebService1();
      // StrToFloat throws on empty or non-numeric text: the service is not called and the page
      // shows a message in place of the roots.
      try {
        // The coefficients are read as a, b, c from TextBox1, TextBox2 and TextBox3 in that order,
        // and the same order is used again for the x2 call below.
        x1 = service.Equation_x1(Borland.Vcl.Units.SysUtils.StrToFloat(this.TextBox1.Text), Borland.Vcl.Units.SysUtils.StrToFloat(this.TextBox2.Text), Borland.Vcl.Units.SysUtils.StrToFloat(this.TextBox3.Text));
      } catch (FormatException) {
        this.Label4.Text = "请输入数字系数";
        // Label5 is cleared so a second root from an earlier click does not stay beside the
        // message.
        this.Label5.Text = "";
        return;
      }
      // General format with precision 15 prints at most 15 significant digits without trailing
      // zeros, so a result of 2.0 shows as 2 and one third as 0.333333333333333.
      x1Text = Borland.Vcl.Units.SysUtils.FloatToStrF(x1, TFloatFormat.ffGeneral, 15, 0);
      this.Label4.Text = "方程的第一个根：x1= " + x1Text;
      // The text boxes are parsed a second time here, and the parse already succeeded above, so
      // this call gets the same three values as the x1 call.
      x2 = service.Equation_x2(Borland.Vcl.Units.SysUtils.StrToFloat(this.TextBox1.Text), Borland.Vcl.Units.SysUtils.StrToFloat(this.TextBox2.Text), Borland.Vcl.Units.SysUtils.StrToFloat(this.TextBox3.Text));
      x2Text = Borland.Vcl.Units.SysUtils.FloatToStrF(x2, TFloatFormat.ffGeneral, 15, 0);
      this.Label5.Text = "方程的第二个根：x2= " + x2Text;
    }
    
    private void Button2_Click(object sender, EventArgs e) {
      localhost1.TWebService1 service;
      double area;
      string areaText;
      service = new localhost1.TWebService1();
      try {
        area = service.Circle(Borland.Vcl.Units.SysUtils.StrToFloat(this.TextBox4.Text));
      } catch (FormatException) {
        this.Label7.Text = "请输入数字半径";
        return;
      }
      areaText = Borland.Vcl.Units.SysUtils.FloatToStrF(area, TFloatFormat.ffGeneral, 15, 0);
      this.Label7.Text = "圆的面积：S = " + areaText;
    }
    
    private void Page_Load(object sender, EventArgs e) {
    }
    /// <summary>
    /// Handlers are wired before base.OnInit so they are attached before the Load event fires later
    /// in the page life cycle.
    /// </summary>
    protected override void OnInit(System.EventArgs e) {
      this.InitializeComponent();
      base.OnInit(e);
    }
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MetaClass : Borland.Delphi.TClass {
      /// <summary>
      /// The single metaclass object, created by the static constructor, which then runs
      /// TWebForm1's class constructor.
      /// </summary>
      public static TWebForm1.MetaClass Instance;
      static MetaClass() {
        Instance = new TWebForm1.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebForm1).TypeHandle);
      }
      /// <summary>
      /// Returns a new page on each call, built through the parameterless constructor.
      /// </summary>
      public virtual object CreateInstance() {
        object result = new TWebForm1();
        return result;
      }
      public MetaClass() {
        this.FInstanceTypeHandle = typeof(TWebForm1).TypeHandle;
      }
    }
  }
}
