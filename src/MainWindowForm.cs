/*
 * Connects the events of a ConnectionHandler to a device list, warning labels, auto-setup progress
 * controls and a live measurement chart. Handler events arrive on the caller's thread, and most of
 * the UI work is queued onto the form's thread with BeginInvoke. Samples from the selected device
 * go into a DataTable keyed by time, which chart1 is bound to. A 100 ms timer slides the X window
 * while real-time following is on, and the Y axes are rescaled by ScaleChartYAxes or by the mouse
 * wheel. Connect and disconnect events keep NetworkDictionary and _rootDictionary per port, and
 * SetDeviceList is then called to rebuild the device rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DustToolTest
{
    public partial class MainWindowForm : Form
    {
		/// <summary>
		/// Raises every event subscribed in the constructor, and is also used here for GetDevice,
		/// GetNetwork and SendCommand.
		/// </summary>
		private ConnectionHandler _connectionHandler;
		/// <summary>
		/// The device the page shows; the Measurement and StateUpdated handlers compare its ID with
		/// the event id and ignore other devices.
		/// </summary>
		private Device _selectedDevice = null;
		private Panel _selectedPanel = null;
		/// <summary>
		/// Compared with "Commands" by the Measurement handler, and passed back to SelectTab when
		/// an auto-setup ends.
		/// </summary>
		private string _selectedTab = "";
		private string _networkSelectedDeviceID = null;
		/// <summary>
		/// Per port, the devices added so far, sorted by Address; a port key is created only when
		/// that port's root announces itself.
		/// </summary>
		private Dictionary<string, SortedDictionary<int, Device>> _rootDictionary = new Dictionary<string, SortedDictionary<int, Device>>();
		/// <summary>
		/// Per port, the Network object taken from the handler; devices are looked up in its
		/// DeviceArray by address.
		/// </summary>
		private Dictionary<string, Network> NetworkDictionary = new Dictionary<string, Network>();
		private readonly Color _zenvetroBlue = Color.FromArgb(0, 94, 184);

		// Chart state: the bound measurement table, the X window in minutes and its point spacing in seconds.
		private DataTable table = new DataTable();
		private Timer _chartTimer;
		/// <summary>
		/// Width of the X window in minutes. It is used for the initial range, for the rows
		/// ScaleChartYAxes considers and for the range of samples the chart accepts.
		/// </summary>
		private int _graphScale = 5;
		/// <summary>
		/// At 0, each sample is at or after the second-to-last row's time, so every sample becomes
		/// a new row.
		/// </summary>
		private int _graphPointSpacing = 0;
		/// <summary>
		/// Cleared by the mouse wheel. Together with _graphAtmAScale it records that the user has
		/// set the Y scale by hand.
		/// </summary>
		private bool _graphAtAutoScale = true;
		/// <summary>
		/// When true, ScaleChartYAxes keeps the current Y maximum and only recomputes the grid
		/// intervals.
		/// </summary>
		private bool _graphAtmAScale = false;
		/// <summary>
		/// While true, each timer tick moves the X window to end one second after the current time.
		/// </summary>
		private bool _graphAtRealTime = true;
		private bool _chartReady = false;
		private double _mDown = 0;
		private Point _mousePoint = Point.Empty;
		/// <summary>
		/// Seconds that count as 100 % of the auto-setup progress bar.
		/// </summary>
		private int autoSetupMaxTime = 120;
		/// <summary>
		/// Counts timer ticks. The check in _chartTimer_Tick fires on every 12th tick, about every
		/// 1.2 s.
		/// </summary>
		private int asCounter = 0;
		private bool _consoleShown = false;

		// Each flag lets the next "Properties" update refresh its section of the Properties tab once.
		private bool _checkFlow = true;
		private bool _checkUSB = true;
		private bool _checkUSART0 = true;
		private bool _checkUSART1 = true;
		private bool _checkUSART2 = true;
		private bool _checkFeatures = true;

		// Designer heights of the Parameters rows, restored by CheckParameterVisibility.
		private float[] rowHeights;

		/// <summary>
		/// Saves the designer row heights, subscribes to the handler events, builds the bound chart
		/// and starts the refresh timer.
		/// </summary>
		public MainWindowForm()
		{
			InitializeComponent();
			// Read straight after InitializeComponent, so the saved values are the designer
			// heights before any row is hidden.
			rowHeights = tableLayoutPanel_Parameters.RowStyles.Cast<RowStyle>().Select(r => r.Height).ToArray();

			_connectionHandler = new ConnectionHandler();
			_connectionHandler.AddDataToConsole += _connectionHandler_AddDataToConsole;
			_connectionHandler.ComChannelUpdate += _connectionHandler_ComChannelUpdate;
			_connectionHandler.ZenvetroDeviceConnected += _connectionHandler_ZenvetroDeviceConnected;
			_connectionHandler.ZenvetroDeviceDisconnected += _connectionHandler_ZenvetroDeviceDisconnected;
			_connectionHandler.DeviceNameUpdated += _connectionHandler_DeviceNameUpdated;
			_connectionHandler.RouteUpdated += _connectionHandler_RouteUpdated;
			_connectionHandler.DeviceUpdated += _connectionHandler_DeviceUpdated;
			_connectionHandler.Measurement += _connectionHandler_Measurement;
			_connectionHandler.StateUpdated += _connectionHandler_StateUpdated;
			_connectionHandler.DeviceConnectionChanged += _connectionHandler_DeviceConnectionChanged;
			_connectionHandler.MessageFromDevice += _connectionHandler_MessageFromDevice;

			// Matches the series' XValueMember and YValueMembers. With time as the primary key,
			// adding a second row with the same timestamp throws a ConstraintException, which the
			// Measurement handler's catch logs.
			table.Columns.Add("time", typeof(DateTime));
			table.Columns.Add("measurement", typeof(double));
			table.PrimaryKey = new[] { table.Columns["time"] };

			chart1.Series.Add(new Series
			{
				ChartArea = "ChartArea1",
				ChartType = SeriesChartType.Line,
				XValueType = ChartValueType.DateTime,
				YValueType = ChartValueType.Double,
				XValueMember = "time",
				YValueMembers = "measurement"
			});
			chart1.DataSource = table;

			Axis xAxis = chart1.ChartAreas[0].AxisX;
			// The first window runs from now minus _graphScale minutes minus 1 s to now plus 1 s,
			// so it is 5 min 2 s wide at the default scale. The timer keeps this width.
			xAxis.Maximum = DateTime.Now.AddSeconds(1).ToOADate();
			xAxis.Minimum = DateTime.Now.AddMinutes(-_graphScale).AddSeconds(-1).ToOADate();
			xAxis.IntervalType = DateTimeIntervalType.Minutes;
			xAxis.LabelStyle.Format = "HH:mm";
			// Strip line 0 of the X axis is the cursor line; it starts parked at the earliest date.
			xAxis.StripLines.Add(new StripLine
			{
				Interval = 0,
				StripWidth = 0,
				BorderColor = Color.Gray,
				BorderWidth = 1,
				IntervalOffset = DateTime.MinValue.ToOADate()
			});
			// chart1_FormatNumber picks the secondary mA axis by this format.
			chart1.ChartAreas[0].AxisY2.LabelStyle.Format = "mAAxis";
			// The designer does not expose MouseWheel, so it is subscribed here.
			chart1.MouseWheel += Chart1_MouseWheel;

			// A Windows Forms timer, so Tick runs on the UI thread. Adding it to components ties
			// its disposal to the form.
			_chartTimer = new Timer(components);
			_chartTimer.Interval = 100;
			_chartTimer.Tick += _chartTimer_Tick;
			_chartTimer.Start();
		}

		/// <summary>
		/// Steps the Y maximum by a tenth of its current decade and then recomputes the grid and
		/// the secondary mA axis. Any exception is only written to the console.
		/// </summary>
		private void Chart1_MouseWheel(object sender, MouseEventArgs e)
		{
			Chart chart = (Chart)sender;
			Axis ax = chart.ChartAreas[0].AxisY;

			// Manual zoom turns off both automatic scales and shows the reset button. The mA
			// button is shown only when the device has at least two mA points.
			_graphAtAutoScale = false;
			_graphAtmAScale = false;
			BeginInvoke(new Action(() => 
			{
				button_Measurement_ResetY.Visible = true;
				if(_selectedDevice.mACount >= 2) button_Measurement_Y_to_mA.Visible = true; 
			}));


			// Decade of the current maximum: for 350 it is 2, so the base step is 10^(2-1) = 10.
			double exp = Math.Floor(Math.Log10(ax.Maximum));

			bool ctrlDown = ModifierKeys.HasFlag(Keys.Control);

			try
			{


				// For 350, scrolling down subtracts 20, or 40 with Ctrl held, and the result is
				// never below 0.05. Scrolling up adds 40, or 100 with Ctrl held.
				if(e.Delta < 0) // Scrolled down
				{
					if(ax.Maximum > 0.05f)
					{
						if(ctrlDown)
						{
							ax.Maximum -= Math.Pow(10, exp - 1) * 4;
						}
						else
							ax.Maximum -= Math.Pow(10, exp - 1) * 2; 

						ax.Maximum = ax.Maximum < 0.05f ? 0.05f : ax.Maximum;
					}
				}
				else if(e.Delta > 0) // Scrolled up
				{
					if(ctrlDown)
					{
						ax.Maximum += Math.Pow(10, exp - 1) * 10;
					}
					else
						ax.Maximum += Math.Pow(10, exp - 1) * 4;
				}

				// a is the mantissa of the new maximum (1 to 10), and b picks the grid step as 2,
				// 1, 0.5 or 0.2 decades. For a maximum of 330, a = 3.3, b = 0.5 and the interval
				// is 50.
				double a = ax.Maximum / Math.Pow(10, Math.Floor(Math.Log10(ax.Maximum)));
				double b = a >= 6 ? 2 : a >= 4 ? 1 : a >= 2 ? 5f / 10 : 2d / 10;
				ax.Interval = Math.Pow(10, Math.Floor(Math.Log10(ax.Maximum))) * b;
				ax.MajorGrid.Interval = ax.Interval;
				ax.MinorGrid.Interval = ax.Interval;

				Axis ay2 = chart.ChartAreas[0].AxisY2;
				// The secondary axis shows the Y limits converted to mA. Its grid offset is the
				// negative of the mA minimum, and its step thresholds are 8 and 5 where the
				// primary axis uses 6 and 4.
				if(_selectedDevice.mACount > 1)
				{
					ay2.Enabled = AxisEnabled.True;
					double max = _selectedDevice.GetmAValue(ax.Maximum);
					double min = _selectedDevice.GetmAValue(ax.Minimum);
					ay2.Maximum = max;
					ay2.Minimum = min;

					double offset = 0 - (min);

					double a1 = ((max - min) / Math.Pow(10, Math.Floor(Math.Log10(max - min))));
					double b1 = a1 >= 8 ? 2f : a1 >= 5 ? 1 : a1 >= 2 ? 5f / 10 : 2d / 10;

					ay2.MajorGrid.IntervalOffset = offset;
					ay2.MinorGrid.IntervalOffset = ay2.MajorGrid.IntervalOffset;

					ay2.MajorGrid.Interval = Math.Pow(10, Math.Floor(Math.Log10(max - min))) * b1;
					ay2.MinorGrid.Interval = ay2.MajorGrid.Interval;
					ay2.Interval = ay2.MajorGrid.Interval;
					ay2.IntervalOffset = ay2.MajorGrid.IntervalOffset;
				}
				else
				{
					ay2.Enabled = AxisEnabled.False;
				}
			}catch(Exception ex)
			{
				Console.WriteLine("MouseWheel exception: " + ex.Message);
			}
		}
		/// <summary>
		/// Sets the icon of the device with this id in the port's network. The icon is chosen from
		/// the new channel and the device's connection state. The port must already be in
		/// NetworkDictionary.
		/// </summary>
		private void _connectionHandler_ComChannelUpdate(string port, string id, Channel channel)
		{
			if(_rootDictionary.Count > 0)
			{
				Network network = NetworkDictionary[port];
				foreach(int i in network.DeviceList)
				{
					Device dev = network.DeviceArray[i];
					if(dev.ID.ToString().Equals(id))
					{
						// Device picture boxes are found by the name
						// "pictureBox_<root>:<address>", searched recursively through the device
						// table.
						string name = "pictureBox_" + dev.Root + ":" + dev.Address.ToString();
						Console.WriteLine("Name: " + name + "Connected: " + dev.Connected.ToString());
						try
						{
							Control[] devicePics = tableLayoutPanel_Devices.Controls.Find(name, true);
							if(devicePics.Count() > 0)
							{
								PictureBox pb = (PictureBox)devicePics[0];
								Bitmap bm;
								switch(channel)
								{
									case Channel.RF:
										bm = new Bitmap(dev.Connected ? Properties.Resources.rf_connected : Properties.Resources.rf);
										break;
									case Channel.USB:
										bm = new Bitmap(dev.Connected ? Properties.Resources.usb_connected : Properties.Resources.usb);
										break;
									case Channel.Unknown:
										bm = new Bitmap(Properties.Resources.empty);
										break;
									default:
										bm = new Bitmap(dev.Connected ? Properties.Resources.rs485_connected : Properties.Resources.rs485);
										break;
								}

								if(!pb.Image.Equals(bm))
								{
									pb.Image = bm;
									Console.WriteLine(DateTime.Now.ToString("mm:ss.fff") + " " + dev.Name + " " + dev.Serial + " image should be updated to " + channel.ToString() + " " + dev.Connected.ToString());
								}
							}
						}
						catch(Exception e) { Console.WriteLine("comchannelupdate exception: " + e.Message); }
					}
				}
			}
		}
		/// <summary>
		/// A message containing "denied" first reloads the whole page for the selected device,
		/// passing a null parameter, before the modal box is shown.
		/// </summary>
		private void _connectionHandler_MessageFromDevice(string port, string device, string message)
		{
			if(message.Contains("denied"))
			{
				UpdatePage(_selectedDevice, null);
			}
			MessageBox.Show(message, port + ": " + device);
		}
		/// <summary>
		/// Every 12 ticks it refreshes auto-setup progress, and each tick it slides the real-time X
		/// window. It does nothing without a selected device or while the Measurement button is
		/// hidden.
		/// </summary>
		private void _chartTimer_Tick(object sender, EventArgs e)
		{
			if(_selectedDevice == null)
			{
				return;
			}
			if(!button_Measurement.Visible)
			{
				return;
			}
			if(asCounter++ > 10)
			{
				asCounter = 0;
				UpdateAutoSetupProgress();
			}
			DateTime now = DateTime.Now;
			BeginInvoke(new Action(() =>
			{
				// While following real time, the X window ends one second after now and keeps its width.
				if(_graphAtRealTime)
				{
					Axis xAxis = chart1.ChartAreas[0].AxisX;
					double width = xAxis.Maximum - xAxis.Minimum;
					xAxis.Maximum = now.AddSeconds(1).ToOADate();
					xAxis.Minimum = xAxis.Maximum - width;
				}
			}));
		}

		/// <summary>
		/// Fits the primary Y axis to the largest value inside the visible X window, then
		/// recomputes the grid and the secondary mA axis. It returns early on an empty table or
		/// when no rows fall in the window.
		/// </summary>
		private void ScaleChartYAxes()
		{
			if(table.Rows.Count == 0)
			{
				return;
			}
			Axis ay = chart1.ChartAreas[0].AxisY;
			Axis ay2 = chart1.ChartAreas[0].AxisY2;
			Axis ax = chart1.ChartAreas[0].AxisX;
			DateTime end = DateTime.FromOADate(ax.Maximum);
			// The start is counted back from the axis maximum by _graphScale minutes plus one
			// second, matching the width set in the constructor.
			DateTime start = end.AddMinutes(-_graphScale).AddSeconds(-1);

			List<DataRow> rows;
			// The table is also written from the Measurement handler, so rows are copied out under
			// the same lock.
			lock(table)
			{
				rows = table.AsEnumerable().Where((row) => row.Field<DateTime>("time") >= start && row.Field<DateTime>("time") <= end).ToList();
			}

			if(rows.Count() > 0f)
			{
				double max;
				if(!_graphAtmAScale)
				{
					max = rows.Max((row) => row.Field<double>("measurement"));
					// Adds two tenth-decade units above the peak. For a peak of 473, the exponent
					// is 2, the maximum becomes 493, a = 4.93, b = 0.5 and the interval is 50.
					ay.Maximum = max + 2 * Math.Pow(10, Math.Floor(Math.Log10(max)) - 1);
					ay.Maximum = ay.Maximum < 0.05f ? 0.05f : ay.Maximum;
				}
				else
				{
					// With the mA scale fixed, the current maximum is kept, and only the interval
					// is derived from it.
					max = ay.Maximum;
				}

				double a = ay.Maximum / Math.Pow(10, Math.Floor(Math.Log10(max)));
				double b = a >= 8 ? 2 : a >= 5 ? 1 : a >= 2 ? 5f / 10 : 2d / 10;
				ay.Interval = Math.Pow(10, Math.Floor(Math.Log10(max))) * b;

				ay.MajorGrid.Interval = ay.Interval;
				ay.MinorGrid.Interval = ay.Interval;

				if(_selectedDevice.mACount > 1)
				{
					ay2.Enabled = AxisEnabled.True;
					double max1 = _selectedDevice.GetmAValue(ay.Maximum);
					double min1 = _selectedDevice.GetmAValue(ay.Minimum);
					ay2.Maximum = max1;
					ay2.Minimum = min1;

					double offset = 0 - (min1);

					double a1 = ((max1 - min1) / Math.Pow(10, Math.Floor(Math.Log10(max1 - min1))));
					double b1 = a1 >= 8 ? 2f : a1 >= 5 ? 1 : a1 >= 2 ? 5f / 10 : 2d / 10;

					ay2.MajorGrid.IntervalOffset = offset;
					ay2.MinorGrid.IntervalOffset = ay2.MajorGrid.IntervalOffset;

					ay2.MajorGrid.Interval = Math.Pow(10, Math.Floor(Math.Log10(max1 - min1))) * b1;
					ay2.MinorGrid.Interval = ay2.MajorGrid.Interval;
					ay2.Interval = ay2.MajorGrid.Interval;
					ay2.IntervalOffset = ay2.MajorGrid.IntervalOffset;
				}
				else
				{
					ay2.Enabled = AxisEnabled.False;
				}
			}
		}
		
		/// <summary>
		/// Chooses the icon from the device's stored ComChannel and the connected argument, unlike
		/// ComChannelUpdate, which uses the device's own Connected flag.
		/// </summary>
		private void _connectionHandler_DeviceConnectionChanged(string id, bool connected)
		{
			Device dev = _connectionHandler.GetDevice(id);
			string name = "pictureBox_" + dev.Root + ":" + dev.Address.ToString();
			Console.WriteLine(name + " connection update to " + connected.ToString());
			Control[] devicePics = tableLayoutPanel_Devices.Controls.Find(name, true);
			if(devicePics.Count() > 0)
			{
				PictureBox pb = ((PictureBox)devicePics[0]);
				Bitmap bm;
				switch(dev.ComChannel)
				{
					case Channel.RF:
						bm = new Bitmap(connected ? Properties.Resources.rf_connected : Properties.Resources.rf);
						break;
					case Channel.USB:
						bm = new Bitmap(connected ? Properties.Resources.usb_connected : Properties.Resources.usb);
						break;
					case Channel.Unknown:
						bm = new Bitmap(Properties.Resources.empty);
						break;
					default:
						bm = new Bitmap(connected ? Properties.Resources.rs485_connected : Properties.Resources.rs485);
						break;
				}
				pb.Image = bm;
			}
		}

		/// <summary>
		/// Mirrors the selected device's alarms, connection, zero/span, auto-setup and relay state
		/// into the UI. Each control is written only when its value differs, and auto-setup
		/// progress is updated afterwards.
		/// </summary>
		private void _connectionHandler_StateUpdated(string id)
		{
			Device dev = _selectedDevice;
			if(dev == null || !dev.ID.ToString().Equals(id))
			{
				return;
			}
			try
			{
				BeginInvoke(new Action(() =>
				{
					// The E2 label covers both the Zero and the Span alarms, and each alarm key is
					// read from AlarmDictionary on every update.
					if(label_Warning_E1.Visible != _selectedDevice.AlarmDictionary["ADC"]) 
						label_Warning_E1.Visible = _selectedDevice.AlarmDictionary["ADC"];

					if(label_Warning_E2.Visible != (_selectedDevice.AlarmDictionary["Zero"] || _selectedDevice.AlarmDictionary["Span"])) 
						label_Warning_E2.Visible = _selectedDevice.AlarmDictionary["Zero"] || _selectedDevice.AlarmDictionary["Span"];

					if(label_Warning_E3.Visible != _selectedDevice.AlarmDictionary["GasFlow"]) 
						label_Warning_E3.Visible = _selectedDevice.AlarmDictionary["GasFlow"];

					if(label_Warning_E4.Visible != _selectedDevice.AlarmDictionary["AutoSetup"]) 
						label_Warning_E4.Visible = _selectedDevice.AlarmDictionary["AutoSetup"];

					if(label_Warning_E5.Visible != _selectedDevice.AlarmDictionary["BootCheck"]) 
						label_Warning_E5.Visible = _selectedDevice.AlarmDictionary["BootCheck"];

					if(label_Warning_NoConnection.Visible == _selectedDevice.Connected)
					{
						Console.WriteLine("NoConnection status: " + label_Warning_NoConnection.Visible.ToString() + " " + (!_selectedDevice.Connected).ToString());
						label_Warning_NoConnection.Visible = !_selectedDevice.Connected;
					}

					if(label_Warning_E6.Visible != _selectedDevice.AlarmDictionary["Fan"]) 
						label_Warning_E6.Visible = _selectedDevice.AlarmDictionary["Fan"];
					
					// The empty or non-empty label text stands for the displayed zero/span state,
					// so the button and warning are toggled only on a change.
					if(label_Commands_ZeroSpanRunning.Text.Equals("") && dev.ZeroSpanRunning)
					{
						label_Commands_ZeroSpanRunning.Text = "Test Running";
						button_Commands_ZeroSpanStart.Enabled = false;
						label_Warning_ZeroSpan.Visible = true;
					}
					if(!label_Commands_ZeroSpanRunning.Text.Equals("") && !dev.ZeroSpanRunning)
					{
						label_Commands_ZeroSpanRunning.Text = "";
						button_Commands_ZeroSpanStart.Enabled = true;
						label_Warning_ZeroSpan.Visible = false;
					}
					
					if(!label_Warning_AutoSetup.Visible && dev.AutoSetupRunning)
					{
						label_Warning_AutoSetup.Visible = true;
					}
					if(label_Warning_AutoSetup.Visible && !dev.AutoSetupRunning)
					{
						label_Warning_AutoSetup.Visible = false;
					}
					// ReadRelayStatus is a countdown of state updates. From 2 it goes to 1 and
					// then to 0, and on that second update the mA radio buttons are loaded from
					// the device. It is then set to -1 so the load happens once.
					if(dev.ReadRelayStatus > 0)
						dev.ReadRelayStatus--;
					if(dev.ReadRelayStatus == 0)
					{
						dev.ReadRelayStatus = -1;
						radioButton_mAAuto.Checked = dev.mAMeasurement;
						radioButton_mAAuto.ForeColor = Color.White;
						radioButton_mAFixed.Checked = dev.mAFixed;
						radioButton_mAFixed.ForeColor = Color.White;
					}
				}));
			}
			catch (Exception e)
			{
				Console.WriteLine("Stateupdated Exception: " + e.Message);
			}
			BeginInvoke(new Action(() =>
			{
				UpdateAutoSetupProgress();
			}));
		}
		/// <summary>
		/// Drives the auto-setup buttons, progress bar and labels from the selected device's
		/// remaining time.
		/// </summary>
		private void UpdateAutoSetupProgress()
		{
			int timeLeft = _selectedDevice.AutoSetupTimeRemaining;

			// Finished (0 s left and not running): the controls are reset once, because the Run
			// button is disabled only while a run is shown. The Y axes are then rescaled and the
			// current tab reselected.
			if(timeLeft == 0 && !_selectedDevice.AutoSetupRunning)
			{
				if(!button_Commands_AutoSetupRun.Enabled)
				{
					button_Commands_AutoSetupRun.Enabled = true;
					button_Commands_AutoSetupStop.Enabled = false;
					label_AutoSetupTime.Text = "";
					progressBar1.Value = 0;
					progressBar1.Invalidate();
					label_Commands_AutoSetupPercentage.SendToBack();
					label_Commands_AutoSetupPercentage.Text = "";
					label_Commands_AutoSetupRunning.Text = "";
					ScaleChartYAxes();
					SelectTab(_selectedTab);
				}
				return;
			}

			// A remaining time above the assumed maximum sends a ReadAveragingTime command through
			// the device's root port.
			if(autoSetupMaxTime < timeLeft)
			{
				_connectionHandler.SendCommand(_selectedDevice.Root, new Command(_selectedDevice.ID.ToString(), CommandType.ReadAveragingTime, null, false));
			}

			// A negative time resets the same controls as the finished case but does not rescale
			// or reselect.
			if(timeLeft < 0)
			{
				if(!button_Commands_AutoSetupRun.Enabled)
				{
					button_Commands_AutoSetupRun.Enabled = true;
					button_Commands_AutoSetupStop.Enabled = false;
					label_AutoSetupTime.Text = "";
					progressBar1.Value = 0;
					progressBar1.Invalidate();
					label_Commands_AutoSetupPercentage.SendToBack();
					label_Commands_AutoSetupPercentage.Text = "";
					label_Commands_AutoSetupRunning.Text = "";
				}
			}
			else if(timeLeft == 0 && _selectedDevice.AutoSetupRunning)
			{
			}
			else
			{
				// With a maximum of 120 s and 90 s left, (120 - 90) / 120 * 100 gives 25 %. The
				// value is clamped to 0 to 100, and the bar is redrawn only when it changes.
				int per = (int)(((autoSetupMaxTime - timeLeft) * 1f / autoSetupMaxTime) * 100);
				if(button_Commands_AutoSetupRun.Enabled)
				{
					button_Commands_AutoSetupRun.Enabled = false;
					button_Commands_AutoSetupStop.Enabled = true;

					label_Commands_AutoSetupRunning.Text = "AutoSetup running";

					label_Commands_AutoSetupPercentage.BringToFront();
				}

				label_AutoSetupTime.Text = timeLeft <= 0 ? "" : "~ " + timeLeft.ToString() + "s";
				per = per < 0 ? 0 : per > 100 ? 100 : per;
				if(per != progressBar1.Value)
				{
					progressBar1.Value = per;
					progressBar1.Invalidate();
					label_Commands_AutoSetupPercentage.Text = per.ToString() + "%";
				}
			}
		}
		/// <summary>
		/// Stores a sample for the selected device when it falls within _graphScale minutes of the
		/// visible X range. It then rebinds the chart and updates the current value label and the
		/// zero/span status. The plotted value is calib when MultiCalibration is set, else tc.
		/// </summary>
		private void _connectionHandler_Measurement(string id, DateTime now, int tc, double calib)
		{ 
			try
			{
				Device dev = _selectedDevice;
				if(dev != null)
					if(dev.ID.ToString().Equals(id))
					{
						if(now.AddMinutes(_graphScale).ToOADate() >= chart1.ChartAreas[0].AxisX.Minimum)
							if(now.AddMinutes(-_graphScale).ToOADate() < chart1.ChartAreas[0].AxisX.Maximum)
							{
								lock(table)
								{
									// With fewer than two rows every sample is appended. After
									// that, the last row acts as a live point that is overwritten
									// until the time since the second-to-last row reaches
									// _graphPointSpacing seconds, and then a new row is added. This
									// keeps the point density at about one per interval.
									if(table.Rows.Count < 2)
									{
										table.Rows.Add(now, dev.MultiCalibration ? calib : tc);
									}
									else
									{
										// Example with a spacing of 10 s and rows at 12:00:00 and
										// 12:00:04. A sample at 12:00:07 is earlier than 12:00:00
										// + 10 s, so it overwrites the last row. A sample at
										// 12:00:11 is appended, and later samples are compared
										// with 12:00:07.
										DateTime lastEntry = (DateTime)table.Rows[table.Rows.Count - 2][0];
										if(now >= lastEntry.AddSeconds(_graphPointSpacing))
										{
											table.Rows.Add(now, dev.MultiCalibration ? calib : tc);
										}
										else
										{
											DataRow dr = table.Rows[table.Rows.Count - 1];
											dr[0] = now;
											dr[1] = dev.MultiCalibration ? calib : tc;
										}
									}
								}
								// DataBind reads the table on the UI thread, so it takes the same
								// lock as the writers.
								BeginInvoke(new Action(() =>
								{
									lock(table)
									{
										chart1.DataBind();
									}
									GetAverage();
								}));
							}
						BeginInvoke(new Action(() =>
						{
							label_CurrentValue.Text = (dev.MultiCalibration ? calib.ToString("N2") + " " + mg : tc.ToString("N0") + " IEU") + "\n" + now.ToString("HH:mm:ss");
							// The Y axis is rescaled only when a new value exceeds the current
							// maximum, never when values fall.
							if(chart1.ChartAreas[0].AxisY.Maximum < (dev.MultiCalibration ? calib : tc))
							{
								ScaleChartYAxes();
							}
							if(label_Warning_NoConnection.Visible)
							{
								label_Warning_NoConnection.Visible = false;
							}
						}));
					}
				if(dev != null)
				{
					if(dev.ID.ToString().Equals(id))
					{
						BeginInvoke(new Action(() =>
						{
							// The status is shown only on the Commands tab, and Failed takes
							// precedence over Running.
							if(_selectedTab == "Commands")
							{
								if(dev.ZeroSpanFailed)
								{
									label_Commands_ZeroSpanRunning.Text = "Failed";
								}
								else if(dev.ZeroSpanRunning)
								{
									label_Commands_ZeroSpanRunning.Text = "Test Running";
									button_Commands_ZeroSpanStart.Enabled = false;
									label_Warning_ZeroSpan.Visible = true;
								}
								else
								{
									label_Commands_ZeroSpanRunning.Text = "";
									button_Commands_ZeroSpanStart.Enabled = true;
									label_Warning_ZeroSpan.Visible = false;
								}
							}
						}));
					}
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("Measurement event exception: " + e.Message);
			}
		}
		/// <summary>
		/// On the UI thread, it hides the info box when no device panel is selected. Otherwise it
		/// shows the box and refreshes the page for the selected device with the name of the
		/// changed parameter.
		/// </summary>
		private void _connectionHandler_DeviceUpdated(string id, string parameter)
		{
			BeginInvoke(new Action(() =>
			{
				if(_selectedPanel == null)
				{
					if(panel_InfoBox.Visible)
					{
						panel_InfoBox.Visible = false;
					}
					return;
				}
				else if(!panel_InfoBox.Visible)
				{
					panel_InfoBox.Visible = true;
				}
				if(_selectedDevice != null)
					if(_selectedDevice.ID.ToString().Equals(id))
					{
						UpdatePage(_selectedDevice, parameter);
					}
			}));
		}
		private void _connectionHandler_RouteUpdated(string id, string parent)
		{

		}
		/// <summary>
		/// Updates the device row's label. The port name is prefixed only for the network's first
		/// device, and only the label write is queued to the UI thread.
		/// </summary>
		private void _connectionHandler_DeviceNameUpdated(string id, string port, string name)
		{
			try
			{
				Network network = NetworkDictionary[port];

				foreach(int i in network.DeviceList)
				{
					Device dev = network.DeviceArray[i];
					if(dev.ID.ToString().Equals(id))
					{
						string txt = "";
						if(NetworkDictionary[port].FirstDevice.Address == dev.Address)
						{
							txt = port + ": " + name;
						}
						else txt = name;

						Control[] ctrl = tableLayoutPanel_Devices.Controls.Find("label_" + port + ":" + dev.Address.ToString(), true);
						if(ctrl.Count() > 0)
						{
							BeginInvoke(new Action(() =>
							{
								((Label)ctrl[0]).Text = txt;
							}));
						}
					}
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("NameUpdate exception: " + e.Message);
			}
			
		}
		private void _connectionHandler_AddDataToConsole(string message)
		{
		}

		/// <summary>
		/// Removes every device row of the port, drops the port from both dictionaries, and then
		/// either resets the page when no port is left or selects the first remaining device.
		/// </summary>
		private void _connectionHandler_ZenvetroDeviceDisconnected(string port)
		{
			Console.WriteLine("Trying to remove " + port + " from treeview");
			// Captured before queuing, so the queued code can tell whether the selection changed
			// while rows were removed.
			Panel prev = _selectedPanel;
			BeginInvoke(new Action(() =>
			{
				if(_selectedPanel != null)
				{
					if(_selectedPanel.Name.StartsWith(port))
					{
						_selectedPanel = null;
					}
				}
				// Rows are keyed by table row index and removed from the highest index down. This
				// way RowStyles.RemoveAt still hits the matching style for each lower row.
				SortedDictionary<int, Control> rows = new SortedDictionary<int, Control>();
				foreach(Panel panel in tableLayoutPanel_Devices.Controls)
				{
					if(panel.Name.Contains(port))
					{
						rows.Add(tableLayoutPanel_Devices.GetRow(panel), panel);
					}
				}
				for(int i = rows.Count - 1; i >= 0; i--)
				{
					tableLayoutPanel_Devices.Controls.Remove(rows[rows.Keys.ElementAt(i)]);
					tableLayoutPanel_Devices.RowStyles.RemoveAt(rows.Keys.ElementAt(i));
					tableLayoutPanel_Devices.RowCount--;
				}
				Console.WriteLine("Removing " + port + "\n\n" + string.Join("\n", _rootDictionary.Keys));
				NetworkDictionary.Remove(port);
				if(_rootDictionary.ContainsKey(port))
				{
					_rootDictionary.Remove(port);
					SetDeviceList();
				}
				Console.WriteLine(tableLayoutPanel_Devices.RowCount.ToString() + " rows ***");
				
				if(_rootDictionary.Count == 0)
				{
					Console.WriteLine(1);
					_selectedPanel = null;
					button_Parameters.Visible = false;
					button_Measurement.Visible = false;
					button_Calibration.Visible = false;
					button_Network.Visible = false;
					button_Commands.Visible = false;
					button_Properties.Visible = false;
					panel_InfoBox.Visible = false;
					Console.WriteLine(2);
					UpdateImage(int.MinValue);
					label_SecureLink.Text = "";
					label_SerialNumberLabel.Visible = false;

					label_Warning_AutoSetup.Visible = false;
					label_Warning_E1.Visible = false;
					label_Warning_E2.Visible = false;
					label_Warning_E3.Visible = false;
					label_Warning_E4.Visible = false;
					label_Warning_E5.Visible = false;
					label_Warning_E6.Visible = false;
					label_Warning_NoConnection.Visible = false;
					label_Warning_ZeroSpan.Visible = false;

					// With no device left, every Properties section is flagged to refresh on the
					// next update.
					_checkFeatures = true;
					_checkFlow = true;
					_checkUSART0 = true;
					_checkUSART1 = true;
					_checkUSART2 = true;
					_checkUSB = true;

					Console.WriteLine(2);
					SelectTab(null);
					Console.WriteLine(2);
					SelectDevice(null);
					Console.WriteLine(2);

					table.Rows.Clear();
				}
				else
				{
					Console.WriteLine(1);
					label_SerialNumberLabel.Visible = true;
					if(_selectedPanel == null || !_selectedPanel.Equals(prev))
					{
						Console.WriteLine(1);
						label_Warning_E1.Visible = false;
						label_Warning_E2.Visible = false;
						label_Warning_E3.Visible = false;
						label_Warning_E4.Visible = false;
						label_Warning_E5.Visible = false;
						label_Warning_E6.Visible = false;
						label_Warning_NoConnection.Visible = false;
						label_Warning_ZeroSpan.Visible = false;
						label_Warning_AutoSetup.Visible = false;

						// The first remaining panel is parsed from its name. For example,
						// "panel_COM3:2-root" gives port COM3 and address 2, which select the
						// device from that port's DeviceArray.
						_selectedPanel = (Panel)tableLayoutPanel_Devices.Controls[0];
						string portAndAddress = _selectedPanel.Name.Replace("panel_", "").Replace("-root", "");
						string[] arr = portAndAddress.Split(':');
						Console.WriteLine("Name: " + arr[0] + " _ " + arr[1]);
						Device dev = NetworkDictionary[arr[0]].DeviceArray[int.Parse(arr[1])];

						Console.WriteLine(3);
						SelectDevice(dev);
						table.Rows.Clear();
					}
				}
				Console.WriteLine(1);
			}));


		}

		/// <summary>
		/// Registers a newly announced device under its port in both dictionaries and rebuilds the
		/// device list on the UI thread.
		/// </summary>
		private void _connectionHandler_ZenvetroDeviceConnected(string port, string parent, string id, Channel channel, string name, string serial, Device dev)
		{
			
			Console.WriteLine("Device found " + port + " parent: " + parent + " id: " + id + " name: " + name);

			TreeNode item = new TreeNode();
			item.Name = id;
			item.Tag = port;

			Console.WriteLine("CHecking dictionary for " + port);
			// A new search (0x04, routing table cleared) gives the port a new Network object, which replaces the old one.
			bool newNetwork = !NetworkDictionary.ContainsKey(port) || NetworkDictionary[port] != _connectionHandler.GetNetwork(port);
			// The check compares object references, so only a different Network instance from the
			// handler counts as new.
			if(newNetwork)
			{
				Console.WriteLine(port + " not found in dictionary, adding...");
				NetworkDictionary[port] = _connectionHandler.GetNetwork(port);
				Console.WriteLine(port + " added");
			}

			
			// A new device makes every Properties section refresh on the next update.
			_checkFeatures = true;
			_checkFlow = true;
			_checkUSART0 = true;
			_checkUSART1 = true;
			_checkUSART2 = true;
			_checkUSB = true;

			Console.WriteLine("ZenvetroDeviceConnected at " + channel.ToString() + " id: " + id + " port: " + port + " name: " + name + " connected: " + dev.Connected.ToString());
			switch(channel)
			{
				case Channel.RF:
				{
					// Image index by channel: RF uses 6, USB 4, Unknown 0 and any other channel 5.
					item.SelectedImageIndex = 6;
					item.ImageIndex = 6;
					break;
				}
				case Channel.USB:
				{
					item.SelectedImageIndex = 4;
					item.ImageIndex = 4;
					break;
				}
				case Channel.Unknown:
				{
					item.SelectedImageIndex = 0;
					item.ImageIndex = 0;
					break;
				}
				default:
				{
					item.SelectedImageIndex = 5;
					item.ImageIndex = 5;
					break;
				}
			}
			BeginInvoke(new Action(() =>
			{
				try
				{
					if(parent == "root")
					{
						// A root entry is created per port, and made again when the port's network is
						// searched anew, so devices no longer in it are dropped; a root that announces
						// again in the same network keeps the port's devices. Non-root devices need
						// the port's root to exist already, and if it does not, the indexer throws and
						// the exception is only logged.
						if(!_rootDictionary.ContainsKey(port))
						{
							_rootDictionary.Add(port, new SortedDictionary<int, Device>());
							_rootDictionary[port].Add(dev.Address, dev);
						}
						else if(newNetwork)
						{
							_rootDictionary[port] = new SortedDictionary<int, Device> { { dev.Address, dev } };
						}
						else
						{
							_rootDictionary[port][dev.Address] = dev;
						}
						Console.WriteLine("parent is root");
					}
					else
					{
						if(!_rootDictionary[port].Keys.Contains(dev.Address))
						{
							_rootDictionary[port].Add(dev.Address, dev);
						}
						else
						{
							Console.WriteLine("Device not found");
						}
						Console.WriteLine("Parent is not root");
					}

					label_SerialNumberLabel.Visible = true;
				}
				catch (Exception e)
				{
					Console.WriteLine("Device connected exception: " + e.Message);
					
				}
				// With exactly one device row present, it becomes the selected panel before the
				// list is rebuilt.
				if(tableLayoutPanel_Devices.Controls.Count == 1)
				{
					_selectedPanel = (Panel)tableLayoutPanel_Devices.Controls[0];
				}

				SetDeviceList();

				
			}));
		}
	}
}
