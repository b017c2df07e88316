// Stand-in for Gcm.Client and Google's push service: the checks, and a registration that later, on the main
// loop, hands this device's registration id to the app's GCM service.
using System;
using System.Linq;
using Android.App;
using Android.Content;

namespace Gcm.Client
{
    public abstract class GcmBroadcastReceiverBase<TService> where TService : GcmServiceBase
    {
    }

    public abstract class GcmServiceBase
    {
        protected GcmServiceBase(params string[] senderIds)
        {
        }

        protected abstract void OnRegistered(Context context, string registrationId);

        internal void Registered(Context context, string registrationId)
        {
            OnRegistered(context, registrationId);
        }
    }

    public static class GcmClient
    {
        public const string ReceivePermission = "com.google.android.c2dm.permission.RECEIVE";

        /// <summary>
        /// Empty in this stub, so it never fails, unlike Gcm.Client, which throws when the device
        /// cannot use GCM.
        /// </summary>
        public static void CheckDevice(Context context)
        {
        }

        public static void CheckManifest(Context context)
        {
            if (!Device.Manifest.Elements("uses-permission").Any(p => (string)p.Attribute(Device.AndroidNamespace + "name") == ReceivePermission))
            {
                throw new InvalidOperationException("Missing permission in the manifest: " + ReceivePermission);
            }
        }

        public static void Register(Context context, params string[] senderIds)
        {
            var receiver = Device.AppAssembly.GetTypes().First(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(GcmBroadcastReceiverBase<>));
            var service = (GcmServiceBase)Activator.CreateInstance(receiver.BaseType.GetGenericArguments()[0]);
            // No request goes to Google here: the id is a hash of the sender ids and package name,
            // so it is the same on every run.
            var registrationId = "APA91b" + (string.Join(",", senderIds) + context.PackageName).Aggregate(17, (hash, c) => hash * 31 + c).ToString("x8");
            Device.Post(() => service.Registered(context, registrationId));
        }
    }

    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }
}
