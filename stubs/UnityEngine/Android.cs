// Stand-in for the Android device behind Unity's AndroidJavaClass/AndroidJavaObject. It answers
// exactly the calls that AppInfo and VkApi make: UnityPlayer.currentActivity, getPackageManager,
// getLaunchIntentForPackage (an intent for an installed package, else null, as Android answers), startActivity,
// and the immersive-mode call getWindow().getDecorView().setSystemUiVisibility(flags), logged when
// the flags change.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The device's state: its installed packages (empty at start) and the UI flags last set.</summary>
    public static class AndroidDevice
    {
        public static readonly List<string> installedPackages = new List<string>();
        public static int systemUiVisibility;
    }

    public class AndroidJavaObject
    {
        protected readonly string className;
        private readonly object value;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            value = args.Length > 0 ? args[0] : null;
        }

        public void Call(string methodName, params object[] args) { Answer(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { return (T)Answer(methodName, args); }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
        }

        private object Answer(string methodName, object[] args)
        {
            switch (className + "." + methodName)
            {
            case "android.app.Activity.getPackageManager":
                return new AndroidJavaObject("android.content.pm.PackageManager");
            case "android.content.pm.PackageManager.getLaunchIntentForPackage":
                if (!AndroidDevice.installedPackages.Contains((string)args[0])) return null;
                return new AndroidJavaObject("android.content.Intent", args[0]);
            case "android.app.Activity.startActivity":
                Debug.Log("Android: started " + ((AndroidJavaObject)args[0]).value);
                return null;
            case "android.app.Activity.getWindow":
                return new AndroidJavaObject("android.view.Window");
            case "android.view.Window.getDecorView":
                return new AndroidJavaObject("android.view.View");
            case "android.view.View.setSystemUiVisibility":
                if (AndroidDevice.systemUiVisibility != (int)args[0]) Debug.Log("Android: system UI visibility " + args[0]);
                AndroidDevice.systemUiVisibility = (int)args[0];
                return null;
            }
            throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
