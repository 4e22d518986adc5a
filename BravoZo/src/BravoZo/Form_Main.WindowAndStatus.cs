/*
 * Drives the main window's borderless chrome and its device status display. Title-bar handlers
 * minimize, maximize, close, exit or restart, and five quick clicks on the version or title label
 * open an info box or a debug dialog. A fold panel swaps between the chart layout and a collapsed
 * icon, and the dock panel moves between the fold panel and the title bar. ApplyStatus maps a
 * DeviceStatus to banner text and color, then sizes and places the banner at the content panel's
 * lower right. Most status helpers re-enter themselves through Invoke when called off the UI
 * thread, so worker code can call them directly.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using RenleRel;
using DetectionLauncher;
using DeviceEvents;
using StringResources;

namespace BravoZo;

public partial class Form_Main : Form_BorderlessWithDropShadow
{
	private void ToggleWindowState(object sender, EventArgs e)
	{
		if (base.WindowState == FormWindowState.Maximized)
		{
			base.WindowState = FormWindowState.Normal;
			return;
		}
		Screen screen = Screen.FromControl(this);
		// MaximizedBounds is relative to the screen's own origin, so the working area is offset by
		// the screen bounds. For example, a 40 px taskbar along the top gives Y = 40, so the
		// maximized window stays inside the working area rather than filling the whole screen.
		base.MaximizedBounds = new Rectangle(screen.WorkingArea.X - screen.Bounds.X, screen.WorkingArea.Y - screen.Bounds.Y, screen.WorkingArea.Width, screen.WorkingArea.Height);
		base.WindowState = FormWindowState.Maximized;
	}

	private void SyncTitleText(object sender, EventArgs e)
	{
		Text = label_TitleBar_Title.Text;
	}

	private void MinimizeWindow(object sender, EventArgs e)
	{
		base.WindowState = FormWindowState.Minimized;
	}

	private void ToggleMaximizeWindow(object sender, EventArgs e)
	{
		if (base.WindowState == FormWindowState.Maximized)
		{
			base.WindowState = FormWindowState.Normal;
			return;
		}
		Screen screen = Screen.FromControl(this);
		// Same working-area bounds as ToggleWindowState, so both handlers maximize to the same
		// rectangle.
		base.MaximizedBounds = new Rectangle(screen.WorkingArea.X - screen.Bounds.X, screen.WorkingArea.Y - screen.Bounds.Y, screen.WorkingArea.Width, screen.WorkingArea.Height);
		base.WindowState = FormWindowState.Maximized;
	}

	private void CloseWindow(object sender, EventArgs e)
	{
		Close();
	}

	private void ExitApplication(object sender, EventArgs e)
	{
		// Ends the process with exit code 0 straight away, unlike CloseWindow, which goes through
		// the form's Close.
		Environment.Exit(0);
	}

	private void RestartApplication(object sender, EventArgs e)
	{
		// Asks the message loops to end, starts a fresh instance of the same executable, then
		// kills this process so it does not linger beside the new one.
		Application.Exit();
		Process.Start(Application.ExecutablePath);
		Process.GetCurrentProcess().Kill();
	}

	private void OpenCurrentDirectory(object sender, EventArgs e)
	{
		// Opens the process's working directory, which need not be the executable's folder.
		Process.Start(Environment.CurrentDirectory);
	}

	private void HandleVersionClick(object sender, MouseEventArgs e)
	{
		// Clicks are counted until the fifth; ResetVersionClicks zeroes the count and stops
		// timer_HitReg_AppVersion, so only clicks close enough together reach five.
		versionClickCount++;
		if (versionClickCount == 5)
		{
			versionClickCount = 0;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(string.Concat(StringTable.Decode(1886), GetAppVersion()));
			// The build time shown is the executing assembly file's last-write time.
			stringBuilder.AppendLine(string.Concat(StringTable.Decode(1920), new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime));
			stringBuilder.AppendLine(new string('-', 35));
			stringBuilder.AppendLine(StringTable.Decode(1950));
			stringBuilder.AppendLine(new string('-', 35));
			stringBuilder.AppendLine(StringTable.Decode(1990));
			stringBuilder.AppendLine(string.Concat(StringTable.Decode(2004).PadRight(15), StringTable.Decode(2020)));
			stringBuilder.AppendLine(string.Concat(StringTable.Decode(2058).PadRight(15), StringTable.Decode(2074)));
			MessageBox.Show(stringBuilder.ToString(), StringTable.Decode(2122));
			return;
		}
		timer_HitReg_AppVersion.Start();
	}

	private void ResetVersionClicks(object sender, EventArgs e)
	{
		versionClickCount = 0;
		timer_HitReg_AppVersion.Stop();
	}

	private void HandleTitleClick(object sender, MouseEventArgs e)
	{
		titleClickCount++;
		if (titleClickCount == 5)
		{
			titleClickCount = 0;
			Form_Debug form_Debug = new Form_Debug();
			// The dialog is modal and is disposed explicitly once it closes, since ShowDialog
			// leaves disposal to the caller.
			form_Debug.ShowDialog(this);
			form_Debug.Dispose();
			return;
		}
		timer_HitReg_FormTitle.Start();
	}

	private void ResetTitleClicks(object sender, EventArgs e)
	{
		titleClickCount = 0;
		timer_HitReg_FormTitle.Stop();
	}

	private void HandleChartPopup(object sender, PopupEventArgs e)
	{
		// Cancels the popup when it belongs to the chart that raised the previous one, so the
		// tooltip appears once per move to a different chart; activeChart becomes null if the
		// control is not a Chart.
		if (activeChart == e.AssociatedControl)
		{
			e.Cancel = true;
		}
		activeChart = e.AssociatedControl as Chart;
	}

	private void ToggleFold(object sender, MouseEventArgs e)
	{
		foldPanel.IsFolded = !foldPanel.IsFolded;
	}

	private void ShowCollapsedIcon(object sender, EventArgs e)
	{
		// Acts only when the panel is folded, so a call in the other state changes nothing.
		if (foldPanel.IsFolded)
		{
			chartLayoutPanel.Visible = false;
			pictureBoxFolded.Visible = true;
		}
	}

	private void ShowExpandedLayout(object sender, EventArgs e)
	{
		// The mirror of ShowCollapsedIcon: acts only when the panel is unfolded.
		if (!foldPanel.IsFolded)
		{
			pictureBoxFolded.Visible = false;
			chartLayoutPanel.Visible = true;
		}
	}

	private void MoveDockPanel(bool e)
	{
		// true puts the dock panel in the title bar and false in the fold panel; it is removed
		// from the other parent first.
		if (!e)
		{
			panel_TitleBar.Controls.Remove(dockPanel);
			foldPanel.Controls.Add(dockPanel);
		}
		else
		{
			foldPanel.Controls.Remove(dockPanel);
			panel_TitleBar.Controls.Add(dockPanel);
		}
	}

	private void RepaintDividerLine(object sender, EventArgs e)
	{
		panelDetails.Invalidate();
	}

	private void StartDeviceScan()
	{
		LogEventMessage(DeviceEventKind.Info, StringTable.Decode(2162));
		LogEventMessage(DeviceEventKind.DeviceScan, StringTable.Decode(2222));
		// The sequence is marked as not running before StopAlarmAsync starts. Invoke returns the
		// task without awaiting it, so this method does not wait for the scan to finish.
		SetSequenceRunning(false);
		Invoke(new Func<Task>(StopAlarmAsync));
	}

	private void ConnectFoundDevice(Tuple<string, string> e)
	{
		DeviceScanFlow flow = new DeviceScanFlow();
		flow.Owner = this;
		flow.NotificationArgs = e;
		// The flow receives its owner and the found device pair before it runs on the UI thread.
		Invoke(new Func<Task>(flow.RunAsync));
	}

	private void ApplyStatus(DeviceStatus e)
	{
		switch (e)
		{
		case DeviceStatus.Loading:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2234));
			panelRight.BackColor = Color.Orange;
			break;
		case DeviceStatus.Success:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2274));
			panelRight.BackColor = Color.DarkGreen;
			break;
		case DeviceStatus.WriteFail:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2306));
			panelRight.BackColor = Color.Orange;
			break;
		case DeviceStatus.GetTouchFail:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2342));
			// GetTouchFail is the only status that starts bannerTimer; HideStatusBanner stops that
			// timer and hides the banner, while the other statuses stay visible until hidden.
			panelRight.BackColor = Color.Green;
			bannerTimer.Start();
			break;
		case DeviceStatus.Error:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2398));
			panelRight.BackColor = Color.Red;
			break;
		case DeviceStatus.HidNotFound:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2446));
			panelRight.BackColor = Color.DarkOrange;
			break;
		case DeviceStatus.TouchNotFound:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2496));
			panelRight.BackColor = Color.Orange;
			break;
		case DeviceStatus.ProjectNotExist:
			labelBanner.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2520));
			panelRight.BackColor = Color.Orange;
			break;
		}
		int padding = 20;
		// Banner width is the label plus 20 px on each side, with a 300 px minimum: a 180 px label
		// gives 220, raised to 300; a 400 px label gives 440. A value outside the cases keeps the
		// old text and color but is still resized and shown.
		panelRight.Width = labelBanner.Width + 2 * padding;
		if (panelRight.Width < 300)
		{
			panelRight.Width = 300;
		}
		// Centers the label horizontally: a 300 px panel with a 180 px label puts it at 150 - 90 =
		// 60.
		labelBanner.Location = new Point(panelRight.Width / 2 - labelBanner.Width / 2, labelBanner.Location.Y);
		panelRight.Location = new Point(contentPanel.Width - panelRight.Width, contentPanel.Height - panelRight.Height);
		panelRight.Visible = true;
		panelRight.BringToFront();
		// Records the last status applied to the banner.
		currentDisplayState = e;
	}

	private void HideStatusBanner(object sender, EventArgs e)
	{
		bannerTimer.Stop();
		panelRight.Visible = false;
	}

	private void ShowErrorStatus(string e)
	{
		if (InvokeRequired)
		{
			Invoke(new Action<string>(ShowErrorStatus), e);
		}
		else
		{
			ApplyStatus(DeviceStatus.Error);
		}
	}

	private void ResetScanState()
	{
		if (InvokeRequired)
		{
			Invoke(new Action(ResetScanState));
			return;
		}
		UpdateResultView(false);
		// The signal timer and alarm are stopped only in signal-test mode; recording is stopped
		// only if it is running.
		if (currentTestMode == DeviceMode.SignalTest)
		{
			signalTimer.Stop();
			alarmPlayer.Stop();
		}
		if (GetTester().IsRecording())
		{
			GetTester().StopRecording();
		}
		buttonStep9.Visible = true;
	}

	private void ShowFileName(string e)
	{
		if (InvokeRequired)
		{
			Invoke(new Action<string>(ShowFileName), e);
			return;
		}
		// A null or empty name shows the empty and file icons, hides both name labels and disables
		// the action layout.
		if (string.IsNullOrEmpty(e))
		{
			emptyIcon.Visible = true;
			labelFileName.Visible = false;
			idleLabel.Visible = false;
			fileIcon.Visible = true;
			fileNameLabel.Visible = false;
			labelWaiting.Visible = false;
			actionLayout.Enabled = false;
			return;
		}
		emptyIcon.Visible = false;
		labelFileName.Text = e;
		labelFileName.Visible = true;
		idleLabel.Visible = false;
		fileIcon.Visible = false;
		fileNameLabel.Text = e;
		fileNameLabel.Visible = true;
		labelWaiting.Visible = false;
		actionLayout.Enabled = true;
		// The tertiary action stays disabled until a firmware image is loaded.
		TertiaryButton.Enabled = firmwareImage != null;
	}

	private void ShowWaitingState()
	{
		if (InvokeRequired)
		{
			Invoke(new Action(ShowWaitingState));
			return;
		}
		// Hides the file-name labels and icons, shows the waiting and idle labels and enables
		// actions, again with the tertiary action tied to firmwareImage.
		fileIcon.Visible = false;
		fileNameLabel.Visible = false;
		labelWaiting.Visible = true;
		emptyIcon.Visible = false;
		labelFileName.Visible = false;
		idleLabel.Visible = true;
		actionLayout.Enabled = true;
		TertiaryButton.Enabled = firmwareImage != null;
	}

	private void ShowProgress()
	{
		if (InvokeRequired)
		{
			Invoke(new Action(ShowProgress));
		}
		else
		{
			// Shows the flashing indicator and switches the record button to its translated active
			// label; HideProgress reverses both.
			flashingPoint.Visible = true;
			buttonRecord.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2566));
		}
	}

	private void HideProgress()
	{
		if (InvokeRequired)
		{
			Invoke(new Action(HideProgress));
			return;
		}
		flashingPoint.Visible = false;
		buttonRecord.Text = Startup.GetLanguageParam().Translate(StringTable.Decode(2620));
	}

	private void ShowBusyLayout()
	{
		if (InvokeRequired)
		{
			Invoke(new Action(ShowBusyLayout));
		}
		else
		{
			busyLayout.Visible = true;
		}
	}

	private void HideBusyLayout()
	{
		if (InvokeRequired)
		{
			Invoke(new Action(HideBusyLayout));
		}
		else
		{
			busyLayout.Visible = false;
		}
	}

	private void SetInfoText(string e)
	{
		if (InvokeRequired)
		{
			Invoke(new Action<string>(SetInfoText), e);
			return;
		}
		// The same text goes to both the main and side progress labels.
		labelProgress.Text = e;
		labelSideProgress.Text = e;
	}

	private void ShowChipInfo(HIDTouchDevice.ChipPlatform? e)
	{
		if (InvokeRequired)
		{
			Invoke(new Action<HIDTouchDevice.ChipPlatform?>(ShowChipInfo), e);
		}
		else if (e.HasValue)
		{
			// The main label shows the given platform, while the side label reads the platform
			// from the tester; a null argument clears and hides both layouts.
			chipPlatformLabel.Text = e.Value.ToString();
			chipInfoLayout.Visible = true;
			labelSideChipPlatform.Text = GetTester().GetChipPlatform().Value.ToString();
			layoutSideChipPlatform.Visible = true;
		}
		else
		{
			chipPlatformLabel.Text = "";
			chipInfoLayout.Visible = false;
			labelSideChipPlatform.Text = "";
			layoutSideChipPlatform.Visible = false;
		}
	}
}
