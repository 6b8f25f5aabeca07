// Stand-in for the device: Unity's AndroidJavaClass / AndroidJavaObject bridge to the game's
// Android activity (its ad and billing side). Calls are recorded in Host.NativeCalls; it answers
// in the next frame as the activity's UnitySendMessage would. This billing stand-in answers every
// purchase unpaid: nothing here ever answers one as paid.
using System;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            var call = $"{methodName}({string.Join(", ", args.Select(a => a?.ToString()))})";
            Host.NativeCalls.Add(call);
            Console.WriteLine(call);
            if (methodName == "buyGemsOfMoney") Host.Answer("payHandlerFail", null);
            if (methodName == "showVideo") Host.Answer("ggHandler", Host.Ggtp.ToString());
        }

        public void SetStatic<FieldType>(string fieldName, FieldType val)
        {
            Host.NativeCalls.Add($"{fieldName}={val}");
            if (fieldName == "ggtp" && val is int ggtp) Host.Ggtp = ggtp;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject();
    }
}
