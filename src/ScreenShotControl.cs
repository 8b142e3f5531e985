/*
 * Takes an in-game photo. CaptureRenderTexture pauses the game, renders the main camera into an
 * offscreen texture scaled by renderSizeMultiplier, and reads it back into a texture. It keeps the
 * PNG bytes and the file path, then shows a preview panel. SaveScreenShot writes the bytes to
 * disk, and CloseScreenShot discards them; both resume time, return the RepeatStateMachine to Idle
 * and show the upgrade panel again. ShareTexture resumes time and shares the kept texture. File
 * names join the custom or project name with the optional camera name, timestamp and resolution.
 */
using System;
using System.IO;
using UnityEngine;

public class ScreenShotControl : MonoBehaviour
{
	public void CaptureRenderTexture()
	{
		this.CurrentCamera = Camera.main;
		this.repeat = UnityEngine.Object.FindObjectOfType<RepeatStateMachine>();
		if (this.repeat != null)
		{
			// The animal state machine is put in Stop until a closing method sets it back to Idle.
			this.repeat.currentState = RepeatStateMachine.AnimalsStates.Stop;
		}
		this.AudioShot.Play();
		if (this.UpGradePanel)
		{
			this.UpGradePanel.SetActive(false);
		}
		this.IsTakeShot = true;
		// timeScale 0 keeps time-driven gameplay frozen while the preview is open; SaveScreenShot,
		// CloseScreenShot and ShareTexture set it back to 1.
		Time.timeScale = 0f;
		string path = this.checkSaveDirectory() + this.getFileName(0);
		// For example, a 1280x720 camera with multiplier 1.5 gives a 1920x1080 capture.
		int width = (int)(this.CurrentCamera.pixelWidth * this.renderSizeMultiplier);
		int height = (int)(this.CurrentCamera.pixelHeight * this.renderSizeMultiplier);
		RenderTexture renderTexture = new RenderTexture(width, height, 24);
		this.CurrentCamera.targetTexture = renderTexture;
		Texture2D capture;
		try
		{
			capture = new Texture2D(width, height, TextureFormat.RGB24, false);
		}
		catch
		{
			// If a texture of the scaled size cannot be created, a fixed 240x400 one is used
			// instead, and width and height change to match so ReadPixels reads only that
			// bottom-left region.
			width = 240;
			height = 400;
			capture = new Texture2D(240, 400, TextureFormat.RGB24, false);
		}
		this.CurrentCamera.Render();
		// ReadPixels copies from the active render texture, so it is set after rendering and
		// cleared again before the texture is destroyed.
		RenderTexture.active = renderTexture;
		capture.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		this.CurrentCamera.targetTexture = null;
		RenderTexture.active = null;
		UnityEngine.Object.DestroyImmediate(renderTexture);
		this.tempPath = path;
		// The preview is a separate texture decoded from the PNG bytes, so the preview and the
		// shared capture are distinct objects.
		Texture2D preview = new Texture2D(width, height);
		this.tempBytes = capture.EncodeToPNG();
		preview.LoadImage(this.tempBytes);
		// The previous capture's preview and share textures are released before they are replaced.
		if (this.tempTexture)
		{
			UnityEngine.Object.Destroy(this.TextureShot.mainTexture);
			UnityEngine.Object.Destroy(this.tempTexture);
		}
		this.TextureShot.mainTexture = preview;
		this.ScreenShotPanel.SetActive(true);
		this.tempTexture = capture;
		this.IsTakeShot = false;
	}

	public void SaveScreenShot()
	{
		if (this.repeat != null)
		{
			this.repeat.currentState = RepeatStateMachine.AnimalsStates.Idle;
		}
		Time.timeScale = 1f;
		if (this.PlayerSet == null)
		{
			this.PlayerSet = UnityEngine.Object.FindObjectOfType<PlayerAniController>();
		}
		// The path was fixed at capture time, so its timestamp is when the photo was taken, not
		// when it was saved.
		File.WriteAllBytes(this.tempPath, this.tempBytes);
		this.ScreenShotPanel.SetActive(false);
		if (this.UpGradePanel)
		{
			this.UpGradePanel.SetActive(true);
		}
	}

	public void ShareTexture()
	{
		Time.timeScale = 1f;
		UM_ShareUtility.ShareMedia("Share to Friends", "I find a cool Talking Game, the link is market://details?id=" + Application.bundleIdentifier + " . Wish play with you.Come join me! ", this.tempTexture);
	}

	public void CloseScreenShot()
	{
		if (this.repeat != null)
		{
			this.repeat.currentState = RepeatStateMachine.AnimalsStates.Idle;
		}
		Time.timeScale = 1f;
		if (this.PlayerSet == null)
		{
			this.PlayerSet = UnityEngine.Object.FindObjectOfType<PlayerAniController>();
		}
		this.tempBytes = null;
		this.ScreenShotPanel.SetActive(false);
		if (this.UpGradePanel)
		{
			this.UpGradePanel.SetActive(true);
		}
	}

	private string checkSaveDirectory()
	{
		string directory = ScreenShotPath.persistentDataPath;
		if (!Directory.Exists(directory))
		{
			Directory.CreateDirectory(directory);
		}
		return directory;
	}

	public string getSaveDirectory()
	{
		// An empty customDirectory falls back to Screenshots; applicationPath chooses between the
		// persistent data path and the working directory.
		string folder = (this.customDirectory == string.Empty) ? "Screenshots" : this.customDirectory;
		if (this.applicationPath)
		{
			return Application.persistentDataPath + "/" + folder + "/";
		}
		return Directory.GetCurrentDirectory() + "/" + folder + "/";
	}

	public string getFileName(int camID)
	{
		string fileName = string.Empty;
		if (this.customName != string.Empty)
		{
			fileName += this.customName;
		}
		else
		{
			// The second-to-last segment of dataPath is used; for /home/dev/Zoo/Assets it gives
			// Zoo.
			string[] segments = Application.dataPath.Split('/');
			fileName += segments[segments.Length - 2];
		}
		if (this.includeCamName)
		{
			fileName += "_";
			if (this.CurrentCamera == null)
			{
				fileName += "CameraName";
			}
			else
			{
				fileName += this.CurrentCamera.name;
			}
		}
		if (this.includeDate)
		{
			fileName += "_";
			// The pattern gives dash-separated fields from year down to second, so names sort by
			// time.
			fileName += DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
		}
		if (this.includeResolution)
		{
			fileName += "_";
			fileName += this.getResolution();
		}
		if (this.fileType == ScreenShotControl.FileType.JPG)
		{
			fileName += ".jpg";
		}
		else if (this.fileType == ScreenShotControl.FileType.PNG)
		{
			fileName += ".png";
		}
		return fileName;
	}

	public string getResolution()
	{
		if (this.CurrentCamera == null)
		{
			// A missing camera gives the placeholder "-x-".
			return "-x-";
		}
		if (this.captureMethod == ScreenShotControl.CaptureMethod.RenderTexture)
		{
			// Here the scaled size is truncated to int, as in CaptureRenderTexture. Other methods
			// multiply by the integer captureSizeMultiplier.
			return (int)(this.CurrentCamera.pixelWidth * this.renderSizeMultiplier) + "x" + (int)(this.CurrentCamera.pixelHeight * this.renderSizeMultiplier);
		}
		return this.CurrentCamera.pixelWidth * this.captureSizeMultiplier + "x" + this.CurrentCamera.pixelHeight * this.captureSizeMultiplier;
	}

	public ScreenShotControl.FileType fileType;

	public ScreenShotControl.CaptureMethod captureMethod;

	public Camera CurrentCamera;

	private byte[] tempBytes;

	private string tempPath;

	private Texture2D tempTexture;

	public GameObject ScreenShotPanel;

	public GameObject UpGradePanel;

	public UITexture TextureShot;

	private PlayerAniController PlayerSet;

	private RepeatStateMachine repeat;

	[HideInInspector]
	public bool IsTakeShot;

	public AudioSource AudioShot;

	public float renderSizeMultiplier = 1f;

	public int captureSizeMultiplier = 1;

	public string customName = string.Empty;

	public string customDirectory = string.Empty;

	public bool applicationPath = true;

	public bool includeCamName = true;

	public bool includeDate = true;

	public bool includeResolution = true;

	public enum FileType
	{
		PNG,
		JPG
	}

	public enum CaptureMethod
	{
		CaptureScreenshot,
		RenderTexture,
		Cutout
	}
}
