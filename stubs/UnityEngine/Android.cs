// Stand-in for Unity's bridge to Android's Java side (AndroidJavaClass, AndroidJavaObject).
// Android cannot be had here: it answers just the calls that MainScript.showCookieDialog makes,
// from the device values in AndroidDevice, which the host or a test sets.
using System;

namespace UnityEngine
{
    public static class AndroidDevice
    {
        public const int PhoneTypeGsm = 1, PhoneTypeCdma = 2;

        public static string SimCountryIso, NetworkCountryIso, TimeZoneId;
        public static int PhoneType;

        // No SIM and no network; this machine's time zone.
        public static void Reset()
        {
            SimCountryIso = NetworkCountryIso = "";
            PhoneType = PhoneTypeGsm;
            TimeZoneId = TimeZoneInfo.Local.Id;
        }

        static AndroidDevice() => Reset();
    }

    public class AndroidJavaObject
    {
        protected readonly string className;

        /// <summary>
        /// Unlike Unity, whose AndroidJavaObject constructs the Java object, this only keeps the
        /// class name.
        /// </summary>
        public AndroidJavaObject(string className) { this.className = className; }

        public T Call<T>(string methodName, params object[] args) => (T)Answer(methodName, args);
        public T GetStatic<T>(string fieldName) => (T)Answer(fieldName, new object[0]);

        protected object Answer(string member, object[] args)
        {
            switch (className + "." + member)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity": return new AndroidJavaObject("android.app.Activity");
                case "android.content.Context.TELEPHONY_SERVICE": return "phone";
                case "android.app.Activity.getSystemService":
                    if ((string)args[0] == "phone") return new AndroidJavaObject("android.telephony.TelephonyManager");
                    break;
                case "android.telephony.TelephonyManager.getSimCountryIso": return AndroidDevice.SimCountryIso;
                case "android.telephony.TelephonyManager.getNetworkCountryIso": return AndroidDevice.NetworkCountryIso;
                case "android.telephony.TelephonyManager.getPhoneType": return AndroidDevice.PhoneType;
                case "android.telephony.TelephonyManager.PHONE_TYPE_CDMA": return AndroidDevice.PhoneTypeCdma;
                case "java.util.TimeZone.getDefault": return new AndroidJavaObject("java.util.TimeZone");
                case "java.util.TimeZone.getID": return AndroidDevice.TimeZoneId;
            }
            // Any member not listed throws here, whereas Unity reaches any Java member through
            // JNI.
            throw new Exception("java.lang.NoSuchMethodError: " + className + "." + member);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args) => (T)Answer(methodName, args);
    }
}
