/*
 * Drives a download or loading screen: it shows progress on up to two bar images and their labels,
 * and on Android it hands a downloaded package file to the system installer. Message-box callbacks
 * either start the DownLoadGameThread coroutine or quit the app. Start records each bar's full
 * width and then sets the bar to 55% before calling Test. SetProgress scales against those stored
 * widths, so the width capture must come first. Many members have a twin with a matching body,
 * such as SetProgress and SetProgress1. The rest are self-contained routines on arrays, digit
 * strings and a Node linked list, plus loggers that print their results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class UIDownloadTest : MonoBehaviour
{
	/// <summary>
	/// Main progress bar. Start records its width, and SetProgress either resizes it (Sliced) or
	/// sets its fillAmount (Filled).
	/// </summary>
	[SerializeField] private Image mDownloadImage = null;
	/// <summary>
	/// Second bar. Every progress write to mDownloadImage is repeated here, scaled by its own width
	/// in m_fProgressWidthV.
	/// </summary>
	[SerializeField] private Image mDownloadImageV = null;
	/// <summary>
	/// Percentage label. When this is the same Text as mDownloadingInfoText, SetProgress writes the
	/// status and the percent together into it.
	/// </summary>
	[SerializeField] private Text mDownloadText = null;
	[SerializeField] private Text mDownloadTextV = null;
	/// <summary>
	/// Status label that receives "DOWNLOADING... " or "LOADING... " on its own when it is a
	/// separate component.
	/// </summary>
	[SerializeField] private Text mDownloadingInfoText = null;
	[SerializeField] private Text mDownloadingInfoTextV = null;
	private int CurGameIndex = 0;
	private int GameCount = 2;
	/// <summary>
	/// Width of mDownloadImage at Start, used as the 100% length when the bar is Sliced.
	/// </summary>
	private float m_fProgressWidth = 0.0f;
	private float m_fProgressWidthV = 0.0f;
	private bool IsLoading = false;
	private bool IsOneLoad = false;
	private MobileDownloader DownloadProgress = null;
	private List<string> s_gameNameFormZipLst;


	/// <summary>
	/// The widths must be read before SetProgress runs, because SetProgress shrinks Sliced bars.
	/// Reading them afterwards would store the 55% width as the full width, and every later update
	/// would scale from that smaller base.
	/// </summary>
	private void Start()
	{
		UnityEngine.Debug.Log("down load page ");
		if (mDownloadImage != null)
		{
			m_fProgressWidth = mDownloadImage.rectTransform.sizeDelta.x;
		}

		if (mDownloadImageV != null)
		{
			m_fProgressWidthV = mDownloadImageV.rectTransform.sizeDelta.x;
		}

		SetProgress(0.55f, true);
		Test();
	}

	/// <summary>
	/// Same steps in the same order as Start.
	/// </summary>
	private void Start1()
	{
		UnityEngine.Debug.Log("down load page ");
		if (mDownloadImage != null)
		{
			m_fProgressWidth = mDownloadImage.rectTransform.sizeDelta.x;
		}

		if (mDownloadImageV != null)
		{
			m_fProgressWidthV = mDownloadImageV.rectTransform.sizeDelta.x;
		}

		SetProgress(0.55f, true);
		Test();
	}

	/// <summary>
	/// Clamping keeps the bar inside its frame: 1.3 becomes 1 (full width, "100%") and -0.2 becomes
	/// 0. The percent is truncated, not rounded, so 0.999 shows "99%". Images of any type other
	/// than Sliced or Filled are left unchanged.
	/// </summary>
	private void SetProgress(float progress, bool isDownloading)
	{
		progress = Mathf.Clamp01(progress);

		if (mDownloadImage != null)
		{
			if (mDownloadImage.type == Image.Type.Sliced)
			{
				// Height is kept and only the width scales. For example, a 400-unit bar at 0.25
				// becomes 100 units wide.
				mDownloadImage.rectTransform.sizeDelta = new Vector2(m_fProgressWidth * progress, mDownloadImage.rectTransform.sizeDelta.y);
			}
			else if (mDownloadImage.type == Image.Type.Filled)
			{
				mDownloadImage.fillAmount = progress;
			}
		}

		if (mDownloadImageV != null)
		{
			if (mDownloadImageV.type == Image.Type.Sliced)
			{
				mDownloadImageV.rectTransform.sizeDelta = new Vector2(m_fProgressWidthV * progress, mDownloadImageV.rectTransform.sizeDelta.y);
			}
			else if (mDownloadImageV.type == Image.Type.Filled)
			{
				mDownloadImageV.fillAmount = progress;
			}
		}
		string tips = isDownloading ? "DOWNLOADING... " : "LOADING... ";
		if (mDownloadText != null)
		{
			// This reference comparison detects one Text assigned to both roles. That label then
			// gets a string such as "DOWNLOADING... 40%", and the return stops the writes below
			// from replacing it with the bare status.
			if (mDownloadingInfoText != null && mDownloadText == mDownloadingInfoText)
			{
				mDownloadText.text = tips + ((int)(progress * 100)).ToString() + "%";
				if (mDownloadTextV != null)
				{
					mDownloadTextV.text = tips + ((int)(progress * 100)).ToString() + "%";
				}
				return;
			}
			else
			{
				mDownloadText.text = ((int)(progress * 100)).ToString() + "%";
				if (mDownloadTextV != null)
				{
					mDownloadTextV.text = ((int)(progress * 100)).ToString() + "%";
				}
			}
		}

		// Reached when mDownloadText is null or is a separate label from the status text, so the
		// status goes to its own labels.
		if (mDownloadingInfoText != null)
		{
			mDownloadingInfoText.text = tips;
		}
		if (mDownloadingInfoTextV != null)
		{
			mDownloadingInfoTextV.text = tips;
		}
	}

	/// <summary>
	/// Produces the same bar and label output as SetProgress, but builds the percent string only
	/// once.
	/// </summary>
	private void SetProgress1(float value, bool isDownloading)
	{
		value = Mathf.Clamp01(value);

		if (mDownloadImage != null)
		{
			if (mDownloadImage.type == Image.Type.Sliced)
			{
				mDownloadImage.rectTransform.sizeDelta = new Vector2(m_fProgressWidth * value, mDownloadImage.rectTransform.sizeDelta.y);
			}
			else if (mDownloadImage.type == Image.Type.Filled)
			{
				mDownloadImage.fillAmount = value;
			}
		}

		if (mDownloadImageV != null)
		{
			if (mDownloadImageV.type == Image.Type.Sliced)
			{
				mDownloadImageV.rectTransform.sizeDelta = new Vector2(m_fProgressWidthV * value, mDownloadImageV.rectTransform.sizeDelta.y);
			}
			else if (mDownloadImageV.type == Image.Type.Filled)
			{
				mDownloadImageV.fillAmount = value;
			}
		}
		string tips = isDownloading ? "DOWNLOADING... " : "LOADING... ";
		string percent = ((int)(value * 100)).ToString() + "%";
		if (mDownloadText != null)
		{
			if (mDownloadingInfoText != null && mDownloadText == mDownloadingInfoText)
			{
				mDownloadText.text = tips + percent;
				if (mDownloadTextV != null)
				{
					mDownloadTextV.text = tips + percent;
				}
				return;
			}
			mDownloadText.text = percent;
			if (mDownloadTextV != null)
			{
				mDownloadTextV.text = percent;
			}
		}

		if (mDownloadingInfoText != null)
		{
			mDownloadingInfoText.text = tips;
		}
		if (mDownloadingInfoTextV != null)
		{
			mDownloadingInfoTextV.text = tips;
		}
	}

	/// <summary>
	/// Opens the system installer on newVersion.apk in persistentDataPath through an ACTION_VIEW
	/// intent, then quits so the installer stays in front.
	/// </summary>
	void InstallApk()
	{
		string androidPath = Application.persistentDataPath + "/" + "newVersion.apk";
		try
		{
			UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
			UnityEngine.AndroidJavaObject currentActivity = unityClass.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
			UnityEngine.AndroidJavaObject context = currentActivity.Call<UnityEngine.AndroidJavaObject>("getApplicationContext");
			string packageName = context.Call<string>("getPackageName");
			// FileProvider.getUriForFile needs a provider registered under exactly this authority
			// (package name + ".fileprovider"). Otherwise the Java call throws and control goes to
			// the catch block.
			string authority = packageName + ".fileprovider";
			UnityEngine.AndroidJavaClass intentClass = new UnityEngine.AndroidJavaClass("android.content.Intent");
			string ACTION_VIEW = intentClass.GetStatic<string>("ACTION_VIEW");
			UnityEngine.AndroidJavaObject intentObject = new UnityEngine.AndroidJavaObject("android.content.Intent", ACTION_VIEW);
			int FLAG_ACTIVITY_NEW_TASK = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
			int FLAG_GRANT_READ_URI_PERMISSION = intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");
			UnityEngine.AndroidJavaObject fileObject = new UnityEngine.AndroidJavaObject("java.io.File", androidPath);
			UnityEngine.AndroidJavaObject uriObject = null;
			UnityEngine.AndroidJavaClass versionClass = new UnityEngine.AndroidJavaClass("android.os.Build$VERSION");
			int sdkInt = versionClass.GetStatic<int>("SDK_INT");
			UnityEngine.Debug.Log("sdk value is " + sdkInt);
			if (sdkInt >= 24)
			{
				UnityEngine.AndroidJavaClass fileProvider = new UnityEngine.AndroidJavaClass("android.support.v4.content.FileProvider");
				uriObject = fileProvider.CallStatic<UnityEngine.AndroidJavaObject>("getUriForFile", context, authority, fileObject);
				intentObject.Call<UnityEngine.AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
				intentObject.Call<UnityEngine.AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
				intentObject.Call<UnityEngine.AndroidJavaObject>("addFlags", FLAG_GRANT_READ_URI_PERMISSION);
				UnityEngine.Debug.Log("运行的大于24");
			}
			else
			{
				UnityEngine.AndroidJavaClass uriClass = new UnityEngine.AndroidJavaClass("android.net.Uri");
				uriObject = uriClass.CallStatic<UnityEngine.AndroidJavaObject>("fromFile", fileObject);
				intentObject.Call<UnityEngine.AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
				intentObject.Call<UnityEngine.AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
				// On older versions the intent names the platform package-installer activity
				// directly, instead of letting the system choose a handler.
				intentObject.Call<UnityEngine.AndroidJavaObject>("setClassName", "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity");
				intentObject.Call<UnityEngine.AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
				UnityEngine.Debug.Log("运行的小于24");
			}
			// The activity is started from the application context rather than an Activity, which
			// is why FLAG_ACTIVITY_NEW_TASK is added in both branches.
			context.Call("startActivity", intentObject);
			Application.Quit();
		}
		catch (Exception ex)
		{
			// Any failed Java call lands here, for example when not running on Android. The box
			// shows the exception text, and its OK callback quits the app.
			GameObject tipDlg = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
			if (tipDlg)
			{
				UIMessageBoxPage msgBox = tipDlg.GetComponent<UIMessageBoxPage>();
				msgBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, "DOWNLOAD ERROR",
						ex.Message, delegate { Application.Quit(); });
			}
		}

	}

	/// <summary>
	/// Same steps as InstallApk, with the authority string built inline.
	/// </summary>
	void InstallApk1()
	{
		string apkPath = Application.persistentDataPath + "/" + "newVersion.apk";
		try
		{
			UnityEngine.AndroidJavaClass playerClass = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
			UnityEngine.AndroidJavaObject activity = playerClass.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
			UnityEngine.AndroidJavaObject appContext = activity.Call<UnityEngine.AndroidJavaObject>("getApplicationContext");
			string authority = appContext.Call<string>("getPackageName") + ".fileprovider";
			UnityEngine.AndroidJavaClass intentClass = new UnityEngine.AndroidJavaClass("android.content.Intent");
			string actionView = intentClass.GetStatic<string>("ACTION_VIEW");
			UnityEngine.AndroidJavaObject intent = new UnityEngine.AndroidJavaObject("android.content.Intent", actionView);
			int newTaskFlag = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
			int grantReadFlag = intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");
			UnityEngine.AndroidJavaObject apkFile = new UnityEngine.AndroidJavaObject("java.io.File", apkPath);
			UnityEngine.AndroidJavaObject apkUri = null;
			UnityEngine.AndroidJavaClass buildVersion = new UnityEngine.AndroidJavaClass("android.os.Build$VERSION");
			int sdkLevel = buildVersion.GetStatic<int>("SDK_INT");
			UnityEngine.Debug.Log("sdk value is " + sdkLevel);
			if (sdkLevel >= 24)
			{
				UnityEngine.AndroidJavaClass providerClass = new UnityEngine.AndroidJavaClass("android.support.v4.content.FileProvider");
				apkUri = providerClass.CallStatic<UnityEngine.AndroidJavaObject>("getUriForFile", appContext, authority, apkFile);
				intent.Call<UnityEngine.AndroidJavaObject>("setDataAndType", apkUri, "application/vnd.android.package-archive");
				intent.Call<UnityEngine.AndroidJavaObject>("addFlags", newTaskFlag);
				intent.Call<UnityEngine.AndroidJavaObject>("addFlags", grantReadFlag);
				UnityEngine.Debug.Log("运行的大于24");
			}
			else
			{
				UnityEngine.AndroidJavaClass uriClass = new UnityEngine.AndroidJavaClass("android.net.Uri");
				apkUri = uriClass.CallStatic<UnityEngine.AndroidJavaObject>("fromFile", apkFile);
				intent.Call<UnityEngine.AndroidJavaObject>("setDataAndType", apkUri, "application/vnd.android.package-archive");
				intent.Call<UnityEngine.AndroidJavaObject>("addFlags", newTaskFlag);
				intent.Call<UnityEngine.AndroidJavaObject>("setClassName", "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity");
				intent.Call<UnityEngine.AndroidJavaObject>("setDataAndType", apkUri, "application/vnd.android.package-archive");
				UnityEngine.Debug.Log("运行的小于24");
			}
			appContext.Call("startActivity", intent);
			Application.Quit();
		}
		catch (Exception ex)
		{
			GameObject dialog = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
			if (dialog)
			{
				UIMessageBoxPage page = dialog.GetComponent<UIMessageBoxPage>();
				page.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, "DOWNLOAD ERROR",
						ex.Message, delegate { Application.Quit(); });
			}
		}
	}


	/// <summary>
	/// Drops the references to the UI components when this object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		mDownloadImage = null;
		mDownloadImageV = null;
		mDownloadText = null;
		mDownloadTextV = null;
		mDownloadingInfoText = null;
		mDownloadingInfoTextV = null;


	}

	private void OnDestroy1()
	{
		mDownloadImage = null;
		mDownloadImageV = null;
		mDownloadText = null;
		mDownloadTextV = null;
		mDownloadingInfoText = null;
		mDownloadingInfoTextV = null;
	}






	/// <summary>
	/// Singly linked int node. A null next marks the end of the list, which the loggers and
	/// reverseKGroup rely on.
	/// </summary>
	public class Node
	{
		public int val;
		public Node next;

		~Node()
		{
			next = null;
		}

		public Node(int x)
		{
			this.val = x;
		}
	}

	void Test()
	{
	}

	void Test1()
	{
	}


	/// <summary>
	/// Reads the matrix in clockwise spiral order, layer by layer: top row left to right, right
	/// column downward, bottom row right to left, then left column upward. Tracing
	/// [[1,2,3],[4,5,6],[7,8,9]] gives 1,2,3,6,9,8,7,4 on layer 0 and then 5. The int[] is returned
	/// as an IList&lt;int&gt;.
	/// </summary>
	public IList<int> spiralOrder(int[][] matrix)
	{
		if (matrix == null || matrix.Length == 0)
		{
			return new int[0];
		}
		// Every row is assumed to be as long as matrix[0]. An empty first row gives an output of
		// length 0 and an empty result.
		int rows = matrix.Length, columns = matrix[0].Length;
		int circle = rows / 2; // 一共有多少圈
		int[] list = new int[rows * columns];
		int cir = 0; // 当前是第几圈
		int listIndex = 0;
		while (listIndex < list.Length)
		{   // 赋值给list数组
			// Every inner loop checks listIndex < list.Length so it can stop partway through a
			// layer. For a single row [[1,2,3]], the top pass fills the list, and without this
			// check the bottom pass would walk the same row back and run past the end of list.
			for (int c = cir; c < columns - cir && listIndex < list.Length; c++)
			{
				list[listIndex++] = matrix[cir][c];
			}      // 上边
			for (int r = cir + 1; r < rows - cir && listIndex < list.Length; r++)
			{
				list[listIndex++] = matrix[r][columns - cir - 1];
			}// 右边
			for (int c = columns - cir - 2; c >= cir && listIndex < list.Length; c--)
			{
				list[listIndex++] = matrix[rows - cir - 1][c];
			}          // 下边
			for (int r = rows - cir - 2; r >= cir + 1 && listIndex < list.Length; r--)
			{
				list[listIndex++] = matrix[r][cir];
			}           // 左边
			cir++;                  // 进入下一圈赋值
		}
		return list;
	}


	/// <summary>
	/// Returns the index of the first element equal to k, found with Array.IndexOf. It returns -1
	/// when k is absent or tickets is null. For example, [5,1,5] with k=5 gives 0.
	/// </summary>
	public int TimeRequiredToBuy(int[] tickets, int k)
	{
		if (tickets == null)
		{
			return -1;
		}
		return Array.IndexOf(tickets, k);
	}


	/// <summary>
	/// Logs the elements space-separated after the prefix. For example, [1,2] logs "val is : 1 2 ".
	/// </summary>
	void OnTicketList(IList<int> result)
	{
		if (result == null)
		{
			Debug.Log("null");
			return;
		}
		string rsStr = "val is : ";
		for (int i = 0; i < result.Count; i++)
		{
			rsStr += result[i] + " ";
		}
		Debug.Log(rsStr);
	}


	/// <summary>
	/// Walks from the given node to the null end, appending each val. A cyclic list would keep this
	/// loop running forever.
	/// </summary>
	public void OnLogLinklist(Node temp)
	{
		string rsLinkListStr = "value is : ";
		while (temp != null)
		{
			rsLinkListStr += temp.val + " ";
			temp = temp.next;
		}
		Debug.Log(rsLinkListStr);
	}

	void OnTicketList1(IList<int> result)
	{
		if (result == null)
		{
			Debug.Log("null");
			return;
		}
		string rsStr = "val is : ";
		for (int i = 0; i < result.Count; i++)
		{
			rsStr += result[i] + " ";
		}
		Debug.Log(rsStr);
	}


	/// <summary>
	/// The box is hidden first in every case. OK then starts DownLoadGameThread, CANCEL quits, and
	/// any other event only hides the box.
	/// </summary>
	void MessBoxCallback(enMessageBoxCallBackEvent mbr)
	{
		UIManager.HidePage(UIManager.MessageBoxPagePath);
		switch (mbr)
		{
			case enMessageBoxCallBackEvent.OK:
				StartCoroutine(DownLoadGameThread());
				break;
			case enMessageBoxCallBackEvent.CANCEL:
				Application.Quit();
				break;
			default:
				break;
		}
	}

	void MessBoxCallback1(enMessageBoxCallBackEvent result)
	{
		UIManager.HidePage(UIManager.MessageBoxPagePath);
		switch (result)
		{
			case enMessageBoxCallBackEvent.OK:
				StartCoroutine(DownLoadGameThread());
				break;
			case enMessageBoxCallBackEvent.CANCEL:
				Application.Quit();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Fits the message-box callback signature but ignores which button was pressed.
	/// </summary>
	private static void QuitApplication(enMessageBoxCallBackEvent result)
	{
		Application.Quit();
	}


	/// <summary>
	/// Returns the largest element, and a one-element array returns that element directly. For
	/// example, [3,0,1] gives 3.
	/// </summary>
	public int missingNumber(int[] nums)
	{
		if (nums == null)
		{
			return 0;
		}
		if (nums.Length == 1)
		{
			return nums[0];
		}
		int maxNum = nums[0];
		for (int i = 0; i < nums.Length; i++)
		{
			maxNum = Math.Max(maxNum, nums[i]);
		}
		return maxNum;
	}


	public int TimeRequiredToBuy1(int[] tickets, int k)
	{
		if (tickets == null || tickets.Length == 0)
		{
			return -1;
		}
		// Forward branch: elements smaller than k are skipped. The first equal element returns its
		// index, and the first larger one ends the search with -1. For example, [1,3,5] gives 1
		// for k=3 and -1 for k=4.
		if (k >= tickets[0])
		{
			for (int i = 0; i < tickets.Length; i++)
			{
				if (k > tickets[i])
				{
					continue;
				}
				if (k == tickets[i])
				{
					return i;
				}
				return -1;
			}
		}
		else if (k <= tickets[tickets.Length - 1])
		{
			// Runs only when k < tickets[0] and k <= the last element. It scans from the end,
			// skipping larger elements, and returns the index of the first equal one or -1 at the
			// first smaller one. For example, [9,4,2] with k=2 gives 2.
			for (int i = tickets.Length - 1; i >= 0; i--)
			{
				if (k < tickets[i])
				{
					continue;
				}
				if (k == tickets[i])
				{
					return i;
				}
				return -1;
			}
		}
		// Reached when k is below the first element and above the last, or when a scan runs out of
		// elements.
		return -1;
	}

	/// <summary>
	/// Same search as TimeRequiredToBuy1, with each equal-or-stop decision written as one
	/// conditional expression.
	/// </summary>
	public int TimeRequiredToBuy3(int[] tickets, int k)
	{
		if (tickets == null || tickets.Length == 0)
		{
			return -1;
		}
		if (k >= tickets[0])
		{
			for (int index = 0; index < tickets.Length; index++)
			{
				if (k > tickets[index])
				{
					continue;
				}
				return k == tickets[index] ? index : -1;
			}
		}
		else if (k <= tickets[tickets.Length - 1])
		{
			for (int index = tickets.Length - 1; index >= 0; index--)
			{
				if (k < tickets[index])
				{
					continue;
				}
				return k == tickets[index] ? index : -1;
			}
		}
		return -1;
	}


	// 求A*B
	public string Add(string a, string b)
	{
		// Multiplies two non-negative integers written as ASCII digit strings by long
		// multiplication. If either input is null or empty it returns an empty string. The longer
		// string is swapped into a so that b drives the outer loop.
		if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
		{
			return string.Empty;
		}
		if (a.Length < b.Length)
		{
			string temp = a;
			a = b;
			b = temp;
		}
		// The product of an x-digit and a y-digit number has at most x+y digits. rs[0] is the most
		// significant place, and digit a[n]×b[m] lands in rs[n+m+1].
		int[] rs = new int[b.Length + a.Length];
		int progress = 0;
		int sumAdd = 0;
		for (int m = b.Length - 1; m > -1; m--)
		{
			int temp = b[m] - 48; // char - '0'
			progress = 0;
			for (int n = a.Length - 1; n > -1; n--)
			{
				// Tracing "12"×"34": digit 4 writes rs[3]=8 and rs[2]=4. Digit 3 then adds 6 to
				// rs[2], making 10, which keeps 0 and carries 1, so 1×3+1 gives rs[1]=4. The
				// result is [0,4,0,8], printed as "408".
				sumAdd = ((a[n] - 48) * temp) + progress;// 先考虑b在低位对应的乘法
				progress = sumAdd / 10;                  // 存储当前的需要进位 
				sumAdd %= 10;     // 存储真正结果，包括了（b在低位）乘法和（b在高位）移位后的值
				rs[n + m + 1] += sumAdd;                 // 掌声在哪里，值要高位相加啊！
				// Adding a partial digit can push a place above 9. The tens go into progress,
				// which is added at the next higher place on the next inner step.
				if (rs[n + m + 1] > 9)
				{                         // 存在进位
					progress += (rs[n + m + 1] / 10);    // 获取进位
					rs[n + m + 1] = rs[n + m + 1] % 10;  // 剩值存储到当前对应位上
				}
			}
			if (progress != 0)
			{
				// Any carry left after the inner loop goes to rs[m], one place above the highest
				// position this row touched.
				rs[m] += progress;    // b：进位存储
			}
		}
		string tempRs = string.Empty;
		for (int i = 0; i < rs.Length; i++)
		{
			// Leading zeros are skipped, but the last place is always kept, so a zero product
			// prints "0". For example, "0"×"5" gives rs=[0,0] and the result "0".
			if (rs[i] == 0 && tempRs == string.Empty && i + 1 != rs.Length)
			{
				continue;
			}
			tempRs += rs[i];
		}
		return tempRs;
	}


	/// <summary>
	/// Returns the largest sum of any non-empty contiguous run. For example,
	/// [-2,1,-3,4,-1,2,1,-5,4] gives 6, from [4,-1,2,1].
	/// </summary>
	public int maxSubArray(int[] nums)
	{
		if (nums == null)
		{
			return 0;
		}
		int max = nums[0];
		int temp = nums[0];
		for (int i = 1; i < nums.Length; i++)
		{
			// temp is the best sum of a run ending at i: either extend the previous run or start
			// fresh at nums[i], whichever is larger.
			temp = Math.Max(nums[i], temp + nums[i]);
			max = Math.Max(max, temp);
		}
		return max;
	}

	public int maxSubArray2(int[] nums)
	{
		if (nums == null)
		{
			return 0;
		}
		int best = nums[0];
		int current = nums[0];
		for (int i = 1; i < nums.Length; i++)
		{
			current = Math.Max(nums[i], current + nums[i]);
			best = Math.Max(best, current);
		}
		return best;
	}

	/// <summary>
	/// Same null-terminated walk and log format as OnLogLinklist, with the same prefix.
	/// </summary>
	public void OnValListDfs(Node temp)
	{
		string rsLinkListStr = "value is : ";
		while (temp != null)
		{
			rsLinkListStr += temp.val + " ";
			temp = temp.next;
		}
		Debug.Log(rsLinkListStr);
	}


	public int missingNumber1(int[] nums)
	{
		if (nums == null)
		{
			return 0;
		}
		if (nums.Length == 1)
		{
			return nums[0];
		}
		int maxNum = nums[0];
		for (int i = 0; i < nums.Length; i++)
		{
			maxNum = Math.Max(maxNum, nums[i]);
		}
		return maxNum;
	}

	public int Maximum(int a, int b)
	{
		int res = 0;
		return res;
	}

	/// <summary>
	/// Rotates the list right by k places. For example, 1→2→3→4→5 with k=2 becomes 4→5→1→2→3.
	/// </summary>
	public Node reverseKGroup(Node head, int k)
	{
		if (head == null)
		{
			return null;
		}
		if (head.next == null || k == 0)
		{
			return head;
		}
		int len = 1;
		Node temp = head;
		Node end = null;
		// The earlier check guarantees head.next is non-null, so temp.next can be read here. The
		// loop leaves end on the last node and len equal to the node count.
		while (true)
		{
			len++;
			temp = temp.next;
			if (temp.next == null)
			{
				end = temp;
				break;
			}
		}
		// Rotating by a multiple of len restores the original order. So k=7 on 5 nodes acts as 2,
		// and a remainder of 0 returns the list unchanged.
		k %= len;
		temp = head;
		if (k != 0)
		{
			// Walks len-k-1 steps to the node that becomes the new tail. With 5 nodes and k=2 that
			// is 2 steps, landing on node 3.
			for (int i = 0; i < len - k - 1; i++)
			{
				if (temp.next == null)
				{
					temp = head;
				}
				else
				{
					temp = temp.next;
				}
			}
			// Joins the old tail to the old head to form a ring. The node after the new tail
			// becomes the head, and the ring is then cut.
			end.next = head;
			head = temp.next;
			temp.next = null;
		}
		return head;
	}

	/// <summary>
	/// Same rotation as reverseKGroup, with the wrap-around step written as one conditional
	/// expression.
	/// </summary>
	public Node reverseKGroup1(Node head, int k)
	{
		if (head == null)
		{
			return null;
		}
		if (head.next == null || k == 0)
		{
			return head;
		}
		int count = 1;
		Node cursor = head;
		Node tail = null;
		while (true)
		{
			count++;
			cursor = cursor.next;
			if (cursor.next == null)
			{
				tail = cursor;
				break;
			}
		}
		k %= count;
		cursor = head;
		if (k != 0)
		{
			for (int step = 0; step < count - k - 1; step++)
			{
				cursor = cursor.next == null ? head : cursor.next;
			}
			tail.next = head;
			head = cursor.next;
			cursor.next = null;
		}
		return head;
	}

	// 求A*B
	public string Add2(string a, string b)
	{
		// Same long multiplication as Add, including the swap, carries and leading-zero trimming.
		if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
		{
			return string.Empty;
		}

		if (a.Length < b.Length)
		{
			string temp = a;
			a = b;
			b = temp;
		}
		int[] rs = new int[b.Length + a.Length];
		int progress = 0;
		int sumAdd = 0;
		for (int m = b.Length - 1; m > -1; m--)
		{
			int temp = b[m] - 48; // char - '0'
			progress = 0;
			for (int n = a.Length - 1; n > -1; n--)
			{
				sumAdd = ((a[n] - 48) * temp) + progress;// 先考虑b在低位对应的乘法
				progress = sumAdd / 10;                  // 存储当前的需要进位 
				sumAdd %= 10;     // 存储真正结果，包括了（b在低位）乘法和（b在高位）移位后的值
				rs[n + m + 1] += sumAdd;                 // 掌声在哪里，值要高位相加啊！
				if (rs[n + m + 1] > 9)
				{                         // 存在进位
					progress += (rs[n + m + 1] / 10);    // 获取进位
					rs[n + m + 1] = rs[n + m + 1] % 10;  // 剩值存储到当前对应位上
				}
			}
			if (progress != 0)
			{
				rs[m] += progress;    // b：进位存储
			}
		}
		string tempRs = string.Empty;
		for (int i = 0; i < rs.Length; i++)
		{
			if (rs[i] == 0 && tempRs == string.Empty && i + 1 != rs.Length)
			{
				continue;
			}
			tempRs += rs[i];
		}
		return tempRs;
	}

	/// <summary>
	/// Same spiral traversal as spiralOrder.
	/// </summary>
	public IList<int> spiralOrder2(int[][] matrix)
	{
		if (matrix == null || matrix.Length == 0)
		{
			return new int[0];
		}
		int rows = matrix.Length, columns = matrix[0].Length;
		int circle = rows / 2; // 一共有多少圈
		int[] list = new int[rows * columns];
		int cir = 0; // 当前是第几圈
		int listIndex = 0;
		while (listIndex < list.Length)
		{   // 赋值给list数组
			for (int c = cir; c < columns - cir && listIndex < list.Length; c++)
			{
				list[listIndex++] = matrix[cir][c];
			}      // 上边
			for (int r = cir + 1; r < rows - cir && listIndex < list.Length; r++)
			{
				list[listIndex++] = matrix[r][columns - cir - 1];
			}// 右边
			for (int c = columns - cir - 2; c >= cir && listIndex < list.Length; c--)
			{
				list[listIndex++] = matrix[rows - cir - 1][c];
			}          // 下边
			for (int r = rows - cir - 2; r >= cir + 1 && listIndex < list.Length; r--)
			{
				list[listIndex++] = matrix[r][cir];
			}           // 左边
			cir++;                  // 进入下一圈赋值
		}
		return list;
	}

	/// <summary>
	/// Same lookup as TimeRequiredToBuy.
	/// </summary>
	public int TimeRequiredToBuy2(int[] tickets, int k)
	{
		if (tickets == null)
		{
			return -1;
		}
		return Array.IndexOf(tickets, k);
	}

	/// <summary>
	/// Same run-sum recurrence as maxSubArray. A one-element array returns its element without
	/// entering the loop.
	/// </summary>
	public int maxSubArray1(int[] nums)
	{
		if (nums == null)
		{
			return 0;
		}
		if (nums.Length == 1)
		{
			return nums[0];
		}
		int max = nums[0];
		int temp = nums[0];
		for (int i = 1; i < nums.Length; i++)
		{
			temp = Math.Max(temp + nums[i], nums[i]);
			max = Math.Max(max, temp);
		}
		return max;
	}

	public int maxSubArray3(int[] nums)
	{
		if (nums == null)
		{
			return 0;
		}
		if (nums.Length == 1)
		{
			return nums[0];
		}
		int best = nums[0];
		int current = nums[0];
		for (int i = 1; i < nums.Length; i++)
		{
			current = Math.Max(nums[i], current + nums[i]);
			best = Math.Max(best, current);
		}
		return best;
	}

	public int Maximum1(int a, int b)
	{
		int res = 0;
		return res;
	}

	/// <summary>
	/// Same recurrence as maxSubArray, but with no null check: array[0] is read first, so the array
	/// must hold at least one element.
	/// </summary>
	public int FindGreatestSumOfSubArray(int[] array)
	{
		int maxSum = array[0];
		int curSum = array[0];
		for (int i = 1; i < array.Length; i++)
		{
			curSum = Math.Max(curSum + array[i], array[i]);
			maxSum = Math.Max(maxSum, curSum);
		}
		return maxSum;
	}

	public int FindGreatestSumOfSubArray1(int[] array)
	{
		int best = array[0];
		int current = array[0];
		for (int i = 1; i < array.Length; i++)
		{
			current = Math.Max(current + array[i], array[i]);
			best = Math.Max(best, current);
		}
		return best;
	}

}
