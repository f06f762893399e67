/*
 * Hands out one lazily created SOAP client per client type, cached in a dictionary for the life of
 * the process, so every access to a property returns the same instance.
 */
using System;
using System.Collections.Generic;
using VALBENO.FileUpdator.FileManagementServiceRef;
using VALBENO.FileUpdator.ValbenoBaseSvcRef;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class ServiceProxy
    {
        private static T GetSoapClient<T>() where T :new()
        {
            // The first request builds the client with its parameterless constructor, and later
            // requests reuse it.
            if (!SvcDict.ContainsKey(typeof(T)))
            {
                SvcDict.Add(typeof(T), new T());
            }
            return (T)SvcDict[typeof(T)];
        }

        public static FileManagementServiceSoapClient FileManagementSvc {
            get { return GetSoapClient<FileManagementServiceSoapClient>(); }
        }

        public static ValbenoBaseServiceSoapClient ValbenoBaseSvc {
            get { return GetSoapClient<ValbenoBaseServiceSoapClient>(); }
        }

        private static readonly Dictionary<Type, object> SvcDict = new Dictionary<Type, object>();
    }
}
