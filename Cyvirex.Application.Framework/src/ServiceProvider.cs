/*
 * Holds a process-wide registry that maps each Type to one service object and is created lazily on
 * first access. Lookups need the exact registered Type, with no base-type or interface matching.
 */
using System;
using System.Collections.Generic;

namespace Cyvirex.Application.Framework
{
    public static class ServiceProvider
    {
        private static volatile Dictionary<Type, object> _services;

        private static readonly object SyncRoot = new object();

        private static Dictionary<Type, object> Services
        {
            get
            {
                if (_services == null)
                {
                    lock (SyncRoot)
                    {
                        // This second check inside the lock stops two threads that both saw null
                        // from each creating a dictionary. The lock guards only this creation.
                        if (_services == null)
                        {
                            _services = new Dictionary<Type, object>();
                        }
                    }
                }

                return _services;
            }
        }

        public static void RegisterService(Type type, object service)
        {
            // The first registration for a type wins, and later ones are ignored without error.
            if (!Services.ContainsKey(type))
            {
                Services.Add(type, service);
            }
        }

        public static T GetService<T>() where T : IService
        {
            // Throws KeyNotFoundException when nothing is registered for T, unlike the Type
            // overload below, which returns null.
            return (T)Services[typeof(T)];
        }

        public static object GetService(Type serviceType)
        {
            if (!Services.ContainsKey(serviceType))
            {
                return null;
            }

            return Services[serviceType];
        }
    }
}
