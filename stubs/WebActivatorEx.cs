// Stand-in for WebActivatorEx (not served by NuGet): ASP.NET runs ActivationManager.Run before the start;
// it runs each PreApplicationStartMethod, and each ApplicationShutdownMethod when the domain unloads.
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
            // Reads attributes only from the assembly holding this class, whereas WebActivatorEx
            // scans every assembly in the application's bin folder.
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
