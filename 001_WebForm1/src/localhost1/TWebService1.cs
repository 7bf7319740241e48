/*
 * Client proxy for a SOAP web service with three operations: two take coefficients a, b, c and one
 * takes r, and each returns a double. Each operation has a blocking form that calls Invoke, and a
 * Begin/End pair that wraps BeginInvoke and EndInvoke. The End method must be given the
 * IAsyncResult that its Begin method returned. SoapHttpClientProtocol builds the document-literal
 * wrapped request from the method attributes and the argument array, and returns the reply in an
 * object array whose first element is the result. The constructor sets the endpoint, and the
 * nested MetaClass can create instances through CreateInstance.
 */
namespace localhost1 {
  using System;
  using System.Diagnostics;
  using System.Web.Services;
  using System.Web.Services.Protocols;
  using System.Xml.Serialization;
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Web.Services.WebServiceBindingAttribute(Name=@"TWebService1Soap", Namespace=@"http://tempuri.org/")]
  [Borland.Delphi.TUnitName("localhost1.WebService1")]
  public class TWebService1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Forces static initialization of localhost1.Units.WebService1 before the proxy is used.
    /// </summary>
    static TWebService1() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(localhost1.Units.WebService1).TypeHandle);
    }
    public TWebService1() {
      // Every new proxy targets this fixed local endpoint, so a caller that needs another server
      // must set Url after construction.
      this.Url = "http://localhost/SolutionOfEquationCircle/WebService1.asmx";
    }
    /// <summary>
    /// Invoke finds this method by the name string it is given, so that string must equal the
    /// method name. The argument array must list a, b, c in parameter order so each value is
    /// serialized under the right element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"http://tempuri.org/Equation_x1", RequestNamespace=@"http://tempuri.org/", ResponseNamespace=@"http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public double Equation_x1(double a, double b, double c) {
      object[] results = this.Invoke("Equation_x1", new object[] {
                  a,
                  b,
                  c});
      // Element 0 is the single return value, and it is unboxed here; a reply whose first element
      // is not a double fails at this cast.
      return ((double)(results[0]));
    }
    public System.IAsyncResult BeginEquation_x1(double a, double b, double c, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("Equation_x1", new object[] {
                  a,
                  b,
                  c}, callback, asyncState);
    }
    /// <summary>
    /// Blocks until the call started by BeginEquation_x1 completes, then unboxes its result the
    /// same way the synchronous form does.
    /// </summary>
    public double EndEquation_x1(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((double)(results[0]));
    }
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"http://tempuri.org/Equation_x2", RequestNamespace=@"http://tempuri.org/", ResponseNamespace=@"http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public double Equation_x2(double a, double b, double c) {
      object[] results = this.Invoke("Equation_x2", new object[] {
                  a,
                  b,
                  c});
      return ((double)(results[0]));
    }
    public System.IAsyncResult BeginEquation_x2(double a, double b, double c, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("Equation_x2", new object[] {
                  a,
                  b,
                  c}, callback, asyncState);
    }
    public double EndEquation_x2(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((double)(results[0]));
    }
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"http://tempuri.org/Circle", RequestNamespace=@"http://tempuri.org/", ResponseNamespace=@"http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public double Circle(double r) {
      // Circle sends a single argument, so the array has one element holding r.
      object[] results = this.Invoke("Circle", new object[] {
                  r});
      return ((double)(results[0]));
    }
    public System.IAsyncResult BeginCircle(double r, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("Circle", new object[] {
                  r}, callback, asyncState);
    }
    public double EndCircle(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((double)(results[0]));
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class MetaClass : Borland.Delphi.TClass {
      /// <summary>
      /// Created once by the static constructor, which then runs TWebService1's class constructor.
      /// </summary>
      public static TWebService1.MetaClass Instance;
      static MetaClass() {
        Instance = new TWebService1.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWebService1).TypeHandle);
      }
      public virtual object CreateInstance() {
        object result = new TWebService1();
        return result;
      }
      public MetaClass() {
        // Stores the proxy's type handle in the inherited field, so the metaclass identifies
        // TWebService1 as the type it creates.
        this.FInstanceTypeHandle = typeof(TWebService1).TypeHandle;
      }
    }
  }
}
