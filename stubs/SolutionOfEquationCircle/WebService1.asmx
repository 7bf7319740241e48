<%@ WebService Language="C#" Class="SolutionOfEquationCircle.TWebService1" %>
// STAND-IN for the remote calculation service that localhost1.TWebService1 calls at
// http://localhost/SolutionOfEquationCircle/WebService1.asmx. It answers the proxy's binding
// (namespace http://tempuri.org/, TWebService1Soap, document/literal wrapped) and computes each
// result from its input.
using System;
using System.Web.Services;

namespace SolutionOfEquationCircle
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "TWebService1Soap", Namespace = "http://tempuri.org/")]
    public class TWebService1 : WebService
    {
        /// <summary>The root of a·x² + b·x + c = 0 with +√(b² − 4ac).</summary>
        [WebMethod]
        public double Equation_x1(double a, double b, double c)
        {
            return (-b + Math.Sqrt(b * b - 4 * a * c)) / (2 * a);
        }

        /// <summary>The root of a·x² + b·x + c = 0 with −√(b² − 4ac).</summary>
        [WebMethod]
        public double Equation_x2(double a, double b, double c)
        {
            return (-b - Math.Sqrt(b * b - 4 * a * c)) / (2 * a);
        }

        /// <summary>The area π·r² of a circle of radius r.</summary>
        [WebMethod]
        public double Circle(double r)
        {
            return Math.PI * r * r;
        }
    }
}
