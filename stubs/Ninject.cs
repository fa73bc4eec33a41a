// Stand-in for Ninject and Ninject.Web.Common (not served by NuGet): the members NinjectWebCommon calls.
// The kernel is MVC's resolver: a binding, else the constructor with the most parameters it can bind.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IDependencyResolver, IDisposable
    {
        Binding<T> Bind<T>();
    }

    public class Binding<T>
    {
        internal StandardKernel Kernel;

        public void To<TImplementation>() where TImplementation : T
        {
            Kernel.Bindings[typeof(T)] = () => Kernel.GetService(typeof(TImplementation));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            Kernel.Bindings[typeof(T)] = () => method(Kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> Bindings = new Dictionary<Type, Func<object>>();

        public Binding<T> Bind<T>()
        {
            return new Binding<T> { Kernel = this };
        }

        /// <summary>
        /// A type that cannot be resolved gives null here, where Ninject's kernel throws an
        /// ActivationException. Constructor parameters also need explicit bindings, while Ninject
        /// self-binds concrete classes.
        /// </summary>
        public object GetService(Type type)
        {
            if (Bindings.ContainsKey(type))
            {
                return Bindings[type]();
            }
            var constructor = type.GetConstructors()
                .Where(c => !type.IsAbstract && c.GetParameters().All(p => Bindings.ContainsKey(p.ParameterType)))
                .OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            return constructor == null ? null
                : constructor.Invoke(constructor.GetParameters().Select(p => Bindings[p.ParameterType]()).ToArray());
        }

        public IEnumerable<object> GetServices(Type type)
        {
            return new[] { GetService(type) }.Where(service => service != null);
        }

        public void Dispose()
        {
            Bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            DependencyResolver.SetResolver(kernel);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        /// <summary>
        /// Empty, so neither derived module does anything; Ninject's OnePerRequestHttpModule
        /// disposes request-scoped objects at the end of each request.
        /// </summary>
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }

    public class OnePerRequestHttpModule : NinjectHttpModule
    {
    }

    public class HttpApplicationInitializationHttpModule : NinjectHttpModule
    {
    }
}
