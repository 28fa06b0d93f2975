/*
 * Static bridge from Unity to Java methods on the Android activity, covering payment, login,
 * device and app queries, analytics events and policy screens. Each call lazily sets init and runs
 * Init once to cache the UnityPlayer current activity, then forwards its arguments through
 * AndroidJavaObject.Call. Off Android, every method except Buy does nothing beyond returning a
 * default, and many also require isHaveSDK. isHaveWeChat is filled during class initialization,
 * which can already make the first Java call.
 */
using UnityEngine;
using UnityEngine.UI;

public class MM : MonoBehaviour
{
	public static string AccessID = string.Empty;

	public static string Token = string.Empty;

	public static string PurchaseID;

	public static bool isHaveSDK = true;

	public static bool isHaveCharge = true;

	private static AndroidJavaClass unityClass;

	private static AndroidJavaObject currActivity;

	/// <summary>
	/// Set before Init runs, so Init is attempted at most once even if it throws.
	/// </summary>
	private static bool init;

	/// <summary>
	/// Static fields initialize in declaration order, so isHaveSDK is already true here and init
	/// still false; on Android this runs Init and a getIsHaveShare Java call when the class is
	/// initialized.
	/// </summary>
	public static bool isHaveWeChat = getIsHaveShare();

	public static bool isHaveCheck;

	/// <summary>
	/// Only on Android; elsewhere unityClass and currActivity stay null, which is why each caller
	/// checks the platform before touching currActivity.
	/// </summary>
	private static void Init()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}

	/// <summary>
	/// productID only goes to the log; the Java showPaySDK call receives "MMSDK", "paycode" and the
	/// json payload.
	/// </summary>
	public static void Buy(int productID, string json)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			Debug.Log("MM.Buy(" + productID + " , " + json);
			currActivity.Call<int>("showPaySDK", new object[3] { "MMSDK", "paycode", json });
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			System.Timers.Timer PauchaseTimer = new System.Timers.Timer(500.0);
			// The handler sends "0|a" to the paycode method of the GameObject named MMSDK, then
			// disables and closes its own timer.
			PauchaseTimer.Elapsed += delegate
			{
				GameObject.Find("MMSDK").SendMessage("paycode", "0|a");
				PauchaseTimer.Enabled = false;
				PauchaseTimer.Close();
			};
		}
	}

	public static string getGamePackageName()
	{
		string result = string.Empty;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			result = currActivity.Call<string>("getGamePackageName");
		}
		return result;
	}

	/// <summary>
	/// Returns "1.8.1" off Android, "1.7.0" on Android without the SDK, and otherwise what the Java
	/// getVserionName reports; Android results are logged through Debug.LogError.
	/// </summary>
	public static string getAPKVersionName()
	{
		string result = "1.8.1";
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			if (isHaveSDK)
			{
				result = currActivity.Call<string>("getVserionName", new object[1] { string.Empty });
				Debug.LogError("getAPKVersionName===================" + result);
			}
			else
			{
				result = "1.7.0";
			}
			Debug.LogError("getAPKVersionName===================" + result);
		}
		return result;
	}

	/// <summary>
	/// Returns "YOUR_APP_ID" unless running on Android with the SDK, in which case the Java
	/// getAppid result is used.
	/// </summary>
	public static string getAppid()
	{
		string result = "YOUR_APP_ID";
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			if (isHaveSDK)
			{
				result = currActivity.Call<string>("getAppid", new object[1] { string.Empty });
			}
			else
			{
				result = "YOUR_APP_ID";
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 0 off Android; the Java getImsi result is read as an int.
	/// </summary>
	public static int geIMSI()
	{
		int result = 0;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			result = currActivity.Call<int>("getImsi", new object[1] { string.Empty });
		}
		return result;
	}

	public static int ExitGame()
	{
		int result = 0;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			result = currActivity.Call<int>("exitGame", new object[1] { string.Empty });
		}
		return result;
	}

	/// <summary>
	/// Requires Android and isHaveSDK, else returns 0; "UI Root" and
	/// "LoginConnectAndInitializeGame" are passed as the two Java arguments.
	/// </summary>
	public static int ShowLogin()
	{
		int result = 0;
		if (Application.platform == RuntimePlatform.Android && isHaveSDK)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			Debug.Log("unity   ShowLogin----------------------------------");
			result = currActivity.Call<int>("ShowLogin", new object[2] { "UI Root", "LoginConnectAndInitializeGame" });
		}
		return result;
	}

	/// <summary>
	/// False unless on Android with the SDK and the Java side reports true.
	/// </summary>
	public static bool getIsGameLoginId()
	{
		bool result = false;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (isHaveSDK)
			{
				if (!init)
				{
					init = true;
					Init();
				}
				result = currActivity.Call<bool>("getIsGameLoginId", new object[1] { string.Empty });
				Debug.Log("unity   是否有第三方游戏登录id    =====================" + result);
			}
			else
			{
				result = false;
			}
		}
		return result;
	}

	public static bool getIsHaveShare()
	{
		bool result = false;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (isHaveSDK)
			{
				if (!init)
				{
					init = true;
					Init();
				}
				result = currActivity.Call<bool>("getIsHaveShare", new object[1] { string.Empty });
				Debug.Log("unity   是否有分享按钮    =====================" + result);
			}
			else
			{
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Off Android the result is empty; on Android the Java user id is used only when
	/// getIsGameLoginId reports one, otherwise SystemInfo.deviceUniqueIdentifier is returned.
	/// </summary>
	public static string getUserId()
	{
		string result = string.Empty;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (getIsGameLoginId())
			{
				if (isHaveSDK)
				{
					if (!init)
					{
						init = true;
						Init();
					}
					result = currActivity.Call<string>("getUserId", new object[1] { string.Empty });
					Debug.Log("unity   获取第三方用户id   =====================" + result);
				}
				else
				{
					result = SystemInfo.deviceUniqueIdentifier;
				}
			}
			else
			{
				result = SystemInfo.deviceUniqueIdentifier;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns what the Java CopyTextToClipboard returns, or an empty string off Android.
	/// </summary>
	public static string CopyText(string str)
	{
		string result = string.Empty;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			result = currActivity.Call<string>("CopyTextToClipboard", new object[1] { str });
		}
		return result;
	}

	/// <summary>
	/// str is forwarded as the Java argument; false off Android or without the SDK, as in
	/// getIsHaveQq.
	/// </summary>
	public static bool getIsHaveAd(string str = "")
	{
		bool result = false;
		if (Application.platform == RuntimePlatform.Android && isHaveSDK)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			result = currActivity.Call<bool>("getIsHaveAd", new object[1] { str });
		}
		return result;
	}

	public static bool getIsHaveQq(string str = "")
	{
		bool result = false;
		if (Application.platform == RuntimePlatform.Android && isHaveSDK)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			result = currActivity.Call<bool>("getIsHaveQq", new object[1] { str });
		}
		return result;
	}

	public static void SendPlayerMessage(string json)
	{
		if (!isHaveSDK || Application.platform != RuntimePlatform.Android || !isHaveSDK || init)
		{
			return;
		}
		init = true;
		Init();
	}

	/// <summary>
	/// Forwards json to the Java levelUp method only on Android with the SDK.
	/// </summary>
	public static void SendPlayerLevel(string json)
	{
		if (isHaveSDK && Application.platform == RuntimePlatform.Android && isHaveSDK)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			int i = currActivity.Call<int>("levelUp", new object[1] { json });
		}
	}

	/// <summary>
	/// Asks the Java IsHaveIDcard method; false off Android or without the SDK.
	/// </summary>
	public static bool GetISShowAuthentication()
	{
		bool result = false;
		if (isHaveSDK && Application.platform == RuntimePlatform.Android && isHaveSDK)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			result = currActivity.Call<bool>("IsHaveIDcard", new object[1] { string.Empty });
		}
		return result;
	}

	/// <summary>
	/// Runs without checking isHaveSDK and passes "MMSDK" and "LoginResult" to doSdkLogin_360.
	/// </summary>
	public static void DoSdkLogin_360()
	{
		Debug.Log("doSdkLogin_360");
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			int i = currActivity.Call<int>("doSdkLogin_360", new object[2] { "MMSDK", "LoginResult" });
		}
	}

	/// <summary>
	/// UCLogin and LoginOut call their Java methods on Android without checking isHaveSDK and
	/// ignore the returned string.
	/// </summary>
	public static void UCLogin()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			currActivity.Call<string>("UCLogin");
		}
	}

	public static void LoginOut()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			currActivity.Call<string>("LoginOut");
		}
	}

	/// <summary>
	/// Reports the Java useTalkingdata flag, or false off Android.
	/// </summary>
	public static bool useTalkingdata()
	{
		Debug.Log("useTalkingdata");
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			bool flag = currActivity.Call<bool>("useTalkingdata");
			return flag;
		}
		return false;
	}

	public static void onExitEvent()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			int i = currActivity.Call<int>("onExitEvent", new object[1] { "exit" });
		}
	}

	/// <summary>
	/// Forwards the five strings in order, with parames empty by default, and logs the int result
	/// as eventId=result.
	/// </summary>
	public static void onEvent(string eventId, string subevent, string param, string sucflag, string parames = "")
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			int num = currActivity.Call<int>("onEvent", new object[5] { eventId, subevent, param, sucflag, parames });
			Debug.Log(string.Format("{0}={1}", eventId, num));
		}
	}

	/// <summary>
	/// OpenName, OpenDisclaimer and OpenJianHu each need Android and isHaveSDK and call an
	/// argument-free void Java method: RealName, Disclaimer and Jiazhang respectively.
	/// </summary>
	public static void OpenName()
	{
		Debug.Log("OpenName()");
		if (isHaveSDK && Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			Debug.Log("实名认证");
			currActivity.Call("RealName");
		}
	}

	public static void OpenDisclaimer()
	{
		Debug.Log("OpenDisclaimer()");
		if (isHaveSDK && Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			Debug.Log("用户协议");
			currActivity.Call("Disclaimer");
		}
	}

	public static void OpenJianHu()
	{
		Debug.Log("OpenJianHu()");
		if (isHaveSDK && Application.platform == RuntimePlatform.Android)
		{
			if (!init)
			{
				init = true;
				Init();
			}
			Debug.Log("未成年人监护工程");
			currActivity.Call("Jiazhang");
		}
	}

	public static void ShowAds360()
	{
	}
}
