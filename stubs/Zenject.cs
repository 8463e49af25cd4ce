// Stand-in for Zenject, a Unity package: the binding calls of this project and its start, handed to
// Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Zenject
{
    public class DiContainer
    {
        private readonly IServiceCollection _services = new ServiceCollection();
        private readonly List<Binder> _binders = new();
        private IServiceProvider _provider;

        public Binder Bind<TContract>()
        {
            var binder = new Binder { Contract = typeof(TContract) };
            _binders.Add(binder);
            return binder;
        }

        public void BindInstance<TContract>(TContract p_instance) => _services.AddSingleton(typeof(TContract), p_instance);

        public T Resolve<T>()
        {
            if (_provider == null)
            {
                foreach (var binder in _binders)
                    _services.Add(new ServiceDescriptor(binder.Contract,
                        p_provider => ActivatorUtilities.CreateInstance(p_provider, binder.Concrete, binder.Arguments),
                        binder.Lifetime));
                _provider = _services.BuildServiceProvider();
                // NonLazy bindings are made as the container is built, whether or not anyone asks for them.
                foreach (var binder in _binders.Where(p_binder => p_binder.IsNonLazy))
                    _provider.GetService(binder.Contract);
            }
            // A missing binding throws InvalidOperationException here, whereas Zenject throws a
            // ZenjectException.
            return _provider.GetRequiredService<T>();
        }
    }

    public class Binder
    {
        internal Type Contract;
        internal Type Concrete;
        internal object[] Arguments = Array.Empty<object>();
        internal ServiceLifetime Lifetime = ServiceLifetime.Transient;
        internal bool IsNonLazy;

        public Binder To<TConcrete>()
        {
            Concrete = typeof(TConcrete);
            return this;
        }

        public Binder AsSingle()
        {
            Lifetime = ServiceLifetime.Singleton;
            return this;
        }

        public Binder WithArguments(params object[] p_arguments)
        {
            Arguments = p_arguments;
            return this;
        }

        public void NonLazy() => IsNonLazy = true;
    }

    public abstract class ScriptableObjectInstaller : UnityEngine.ScriptableObject
    {
        public DiContainer Container { get; set; }

        public abstract void InstallBindings();
    }
}
