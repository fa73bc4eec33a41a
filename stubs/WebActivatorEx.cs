// Stand-in for WebActivatorEx, which NuGet does not serve here: before the application starts, ASP.NET
// runs ActivationManager.Run, which runs each PreApplicationStartMethod of this assembly and sets each
// ApplicationShutdownMethod to run when the application's domain unloads.
using System;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public readonly MethodInfo Method;

        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Method = type.GetMethod(methodName);
        }
    }

    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            foreach (var attribute in typeof(ActivationManager).Assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>())
            {
                if (attribute is ApplicationShutdownMethodAttribute)
                {
                    AppDomain.CurrentDomain.DomainUnload += (sender, e) => attribute.Method.Invoke(null, null);
                }
                else
                {
                    attribute.Method.Invoke(null, null);
                }
            }
        }
    }
}
