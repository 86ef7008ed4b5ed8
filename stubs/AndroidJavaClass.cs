// Stand-in written for this project for the engine's bridge to the Android plugins (AndroidJavaClass):
// a static call is only recorded in Host.AndroidCalls. Billing alone answers at once: a purchase through
// the IAB helper (Bind, Comprar) or the OUYA helper (IniciarIAP, ComprarProduto) gets "CompraFalhou",
// unless a test has set Host.BillingPaid ("CompraEfetuada").
namespace UnityEngine {
	public class AndroidCall {
		public string Class, Method;
		public object[] Args;
	}

	public class AndroidJavaClass {
		static string billingObject;
		string className;

		public AndroidJavaClass(string className){ this.className = className; }

		public void CallStatic(string methodName, params object[] args){
			Host.AndroidCalls.Add(new AndroidCall { Class = className, Method = methodName, Args = args });
			bool iab = className.EndsWith("IABHelper");
			if ((iab && methodName == "Bind") || methodName == "IniciarIAP") billingObject = (string)args[0];
			else if ((iab && methodName == "Comprar") || methodName == "ComprarProduto"){
				GameObject go = billingObject == null ? null : GameObject.Find(billingObject);
				if (go != null) go.SendMessage(Host.BillingPaid ? "CompraEfetuada" : "CompraFalhou", args[0]);
			}
		}

		internal static void ResetBilling(){ billingObject = null; }
	}
}
