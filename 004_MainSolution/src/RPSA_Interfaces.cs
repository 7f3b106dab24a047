/*
 * Defines the plain data holders and small helpers around a USB measurement device: a parsed
 * device-information block, a vendor-request USB command, a clamped numeric setting, and text
 * mappings for PLL modes and operating modes. DeviceInfoHwClass turns a fixed 106-byte block into
 * identity fields, version numbers and a per-device folder path, and it maps numeric status codes
 * to text. DoubleParameter keeps a value and its increment step inside configured limits and
 * round-trips both through a "value;step;" string. The PLL string classes translate between stored
 * codes and the text names used in settings.
 */
using System;
using System.Linq;
using System.Text;




namespace MainSolution
{
	/// <summary>
	/// Minimal identity record holding the same four text fields as DeviceInfoHwClass, without
	/// versions or status.
	/// </summary>
	public class DeviceInfoHwSmallClass
	{
		public string Name = "", Company = "", SerialNumber = "", NameProduct = "";
	}

	public class DeviceInfoHwClass
	{
		// DeviceInfoHwClass

		public const int	DEVICE_HW_INFO_LENGTH = 106;
		/// <summary>
		/// Byte layout of the info block: VID and PID are 2-byte integers at 0 and 2, and the
		/// serial number occupies 4..35. Name, company and model are 16-byte text fields at 36, 52
		/// and 68. Format is a 4-byte int at 84, and the USB, hardware and FPGA versions are 4-byte
		/// floats at 88, 92 and 96. The two option bytes sit at 100 and 101, and the last float at
		/// 102 ends exactly at length 106.
		/// </summary>
		public const int	DEVICE_HW_INFO_ADDR_VID			= 0;
		public const int	DEVICE_HW_INFO_ADDR_PID			= 2;
		public const int	DEVICE_HW_INFO_ADDR_SN			= 4;
		public const int	DEVICE_HW_INFO_ADDR_NAME	= 36;
		public const int	DEVICE_HW_INFO_ADDR_COMPANY	= 52;
		public const int	DEVICE_HW_INFO_ADDR_MODEL		= 68;
		public const int	DEVICE_HW_INFO_ADDR_FORMAT	= 84;
		public const int	DEVICE_HW_INFO_ADDR_USB_VER	= 88;
		public const int	DEVICE_HW_INFO_ADDR_HW_VER		= 92;
		public const int	DEVICE_HW_INFO_ADDR_FPGA_VER	= 96;
		public const int	DEVICE_HW_INFO_ADDR_OPT1			= 100;
		public const int	DEVICE_HW_INFO_ADDR_OPT2			= 101;
		public const int	DEVICE_HW_INFO_ADDR_DLL_VER		= 102;

	public const int	HW_NO_ERROR	= 0;
	/// <summary>
	/// Status codes from 0x01 to 0x400 are single bits, but DecodingDeviceInfoHwError matches exact
	/// values only, so a combined value such as 0x05 falls to the generic default text.
	/// </summary>
	public const int	EXTIO_ERROR_INIT_HW															=	0x01;
	public const int	EXTIO_ERROR_HW_DATA_FORMAT												=	0x02;
	public const int	EXTIO_ERROR_OPEN_HW															=	0x04;
	public const int	EXTIO_ERROR_UNSUPPORTED_HW												=	0x08;
	public const int	EXTIO_ERROR_WRONG_SN															=	0x10;
	
	public const int	SERIAL_ERROR_PORT_NOT_FOUND												=	0x20;
	public const int	SERIAL_ERROR_OPEN_PORT														=	0x40;
	public const int	SERIAL_ERROR_INI_PORT															=	0x80;
	public const int	SERIAL_ERROR_INI_TIMEOUT													=	0x100;
	
	public const int	EXTIO_ERROR_DEVICE_INFO													=	0x200;
	public const int	EXTIO_ERROR_DEVICE_NOT_MATCH										=	0x400;
	
	public const int	CLASS_INIZIALIZE_ERROR 													=	-1;
		
		public byte option1, option2;
		public int Format;
		public UInt16 VID, PID;
		public double UsbFwVersion, HwVersion, FpgaFwVersion, ExtIOmcDllVersion;
		public bool IsInitialized;

		public string Name = "", Company = "", Model = "", SerialNumber = "", FolderPath = "", NameProduct = "";
		#region Constructor
		/// <summary>
		/// Text fields already start as empty strings from their initializers, so this only zeroes
		/// numbers and leaves IsInitialized false until a block is parsed.
		/// </summary>
		public DeviceInfoHwClass()
		{
      VID=0;
      PID=0;
      option1=0;
      option2=0;
      UsbFwVersion=0f;
      HwVersion=0f;
      FpgaFwVersion=0f;
      ExtIOmcDllVersion=0f;
      IsInitialized=false;
		}

		/// <summary>
		/// Fills a fixed identity without reading any device and marks the object initialized, so
		/// callers that check IsInitialized treat it like a parsed device.
		/// </summary>
		public void DefaultForDemo()
		{
			VID=0x0699;
			PID=0xA306;
			NameProduct="OCTA4TEK";
			Name="RSA306B";
			Company="RENSARA";
			// The folder is the user's Personal folder followed by Company and NameProduct, joined
			// with backslashes.
			FolderPath=String.Format("{0}\\{1}\\{2}",
			  Environment.GetFolderPath(Environment.SpecialFolder.Personal),
			  Company,NameProduct);
			option1=0;
			option2=0;
			UsbFwVersion=0f;
			HwVersion=0f;
			FpgaFwVersion=0f;
			ExtIOmcDllVersion=0f;
			IsInitialized=true;
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Returns an empty string for HW_NO_ERROR, otherwise a name line plus the code as 8 hex
		/// digits; for example 0x10 gives "EXTIO_ERROR_WRONG_SN.\nCode:00000010".
		/// </summary>
		public string DecodingDeviceInfoHwError(int error)
		{
			string str="";
			switch(error)
			{
				case CLASS_INIZIALIZE_ERROR :
					str=String.Format("Class initialize error.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case HW_NO_ERROR :
					break;
				case EXTIO_ERROR_INIT_HW :
					str=String.Format("EXTIO_ERROR_INIT_HW.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case EXTIO_ERROR_HW_DATA_FORMAT :
					str=String.Format("EXTIO_ERROR_HW_DATA_FORMAT.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case EXTIO_ERROR_OPEN_HW :
					str=String.Format("EXTIO_ERROR_OPEN_HW.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case EXTIO_ERROR_UNSUPPORTED_HW :
					str=String.Format("EXTIO_ERROR_UNSUPPORTED_HW.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case EXTIO_ERROR_WRONG_SN :
					str=String.Format("EXTIO_ERROR_WRONG_SN.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case SERIAL_ERROR_PORT_NOT_FOUND :
					str=String.Format("SERIAL_ERROR_PORT_NOT_FOUND.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case SERIAL_ERROR_OPEN_PORT :
					str=String.Format("SERIAL_ERROR_OPEN_PORT.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case SERIAL_ERROR_INI_PORT :
					str=String.Format("SERIAL_ERROR_INI_PORT.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case SERIAL_ERROR_INI_TIMEOUT :
					str=String.Format("SERIAL_ERROR_INI_TIMEOUT.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case EXTIO_ERROR_DEVICE_INFO :
					str=String.Format("EXTIO_ERROR_DEVICE_INFO.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				case EXTIO_ERROR_DEVICE_NOT_MATCH :
					str=String.Format("EXTIO_ERROR_DEVICE_NOT_MATCH.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
				default :
					str=String.Format("EXTIO_ERROR.\n" +
						"Code:{0}",error.ToString("X08"));
					break;
			
			}
			return str;
		}

		/// <summary>
		/// Both DataSize and the array length must equal 106, or the method returns
		/// CLASS_INIZIALIZE_ERROR. A parse exception only clears IsInitialized while the return
		/// value stays HW_NO_ERROR, so callers need to check IsInitialized as well.
		/// </summary>
		public int InitializeDeviceInfoHw(byte []	Data, int DataSize)
		{
			int return_error=HW_NO_ERROR;

			if(DataSize != DEVICE_HW_INFO_LENGTH || Data.Length != DEVICE_HW_INFO_LENGTH)
			{
				return_error=CLASS_INIZIALIZE_ERROR;
				IsInitialized=false;
			}
			else
			{
				try
				{
					int SizeName = 0;
					// Looks for the first zero byte from the field start to the end of the whole
					// block, not just to the field's end. If no zero is found, SizeName stays 0
					// and the field becomes empty; for example, a zero at index 12 gives an
					// 8-character serial.
					for(int index=DEVICE_HW_INFO_ADDR_SN;index < Data.Length; index++)
					{
						if(Data[index]==0)
						{
							SizeName=index-DEVICE_HW_INFO_ADDR_SN;
							break;
						}
					}

					System.Text.ASCIIEncoding encoding= new System.Text.ASCIIEncoding();
					SerialNumber = encoding.GetString(Data, DEVICE_HW_INFO_ADDR_SN, SizeName);

					option1=Data[DEVICE_HW_INFO_ADDR_OPT1];
					option2=Data[DEVICE_HW_INFO_ADDR_OPT2];

					// BitConverter reads in the machine's byte order, which is little-endian on
					// the usual Windows targets.
					VID = BitConverter.ToUInt16(Data, DEVICE_HW_INFO_ADDR_VID);
					PID = BitConverter.ToUInt16(Data, DEVICE_HW_INFO_ADDR_PID);

					SizeName=0;
					for(int index=DEVICE_HW_INFO_ADDR_NAME;index < Data.Length; index++)
					{
						if(Data[index]==0)
						{
							SizeName=index-DEVICE_HW_INFO_ADDR_NAME;
							break;
						}
					}

					encoding= new System.Text.ASCIIEncoding();
					Name = encoding.GetString(Data, DEVICE_HW_INFO_ADDR_NAME, SizeName);

					SizeName = 0;
					for (int index = DEVICE_HW_INFO_ADDR_COMPANY; index < Data.Length; index++)
					{
						if (Data[index] == 0)
						{
							SizeName=index-DEVICE_HW_INFO_ADDR_COMPANY;
							break;
						}
					}

					encoding= new System.Text.ASCIIEncoding();
					Company = encoding.GetString(Data, DEVICE_HW_INFO_ADDR_COMPANY, SizeName);

					// FolderPath and NameProduct are set only when both Company and Name decoded
					// to non-empty text; otherwise they keep their earlier values.
					if(Company != "" && Name != "")
					{
						if(VID == 0x0699)
						{
							NameProduct = "OCTA4TEK";
						}
						else
						{
							NameProduct = Name;
						}
						FolderPath=String.Format("{0}\\{1}\\{2}",
						  Environment.GetFolderPath(Environment.SpecialFolder.Personal),
						  Company,NameProduct);
					}

					SizeName = 0;
					for (int index = DEVICE_HW_INFO_ADDR_MODEL; index < Data.Length; index++)
					{
						if (Data[index] == 0)
						{
							SizeName=index-DEVICE_HW_INFO_ADDR_MODEL;
							break;
						}
					}

					encoding= new System.Text.ASCIIEncoding();
					Model = encoding.GetString(Data, DEVICE_HW_INFO_ADDR_MODEL, SizeName);

					Format = BitConverter.ToInt32(Data, DEVICE_HW_INFO_ADDR_FORMAT);

					// Rounds the float to one decimal: a stored 1.26 gives floor(12.6 + 0.5) = 13,
					// so the version is 1.3.
					double fver_temp= Math.Floor(BitConverter.ToSingle(Data, DEVICE_HW_INFO_ADDR_USB_VER) * 10.0 + 0.5);
					UsbFwVersion= fver_temp / 10.0;

					fver_temp = Math.Floor(BitConverter.ToSingle(Data, DEVICE_HW_INFO_ADDR_HW_VER) * 10.0 + 0.5);
					HwVersion= fver_temp / 10.0;

					fver_temp = Math.Floor(BitConverter.ToSingle(Data, DEVICE_HW_INFO_ADDR_FPGA_VER) * 10.0 + 0.5);
					FpgaFwVersion= fver_temp / 10.0;

					// This version keeps two decimals: 2.345 gives floor(234.5 + 0.5) = 235, so
					// the version is 2.35.
					fver_temp = Math.Floor(BitConverter.ToSingle(Data, DEVICE_HW_INFO_ADDR_DLL_VER) * 100.0 + 0.5);
					ExtIOmcDllVersion= fver_temp / 100.0;

					IsInitialized=true;
				}
				catch(Exception)
				{

					IsInitialized=false;
				}
			}
			return return_error;
		}
		#endregion
	}	//public class DeviceInfoHwClass 

	/// <summary>
	/// Fields of a USB vendor control request, where Request is the bmRequestType-style bitmap and
	/// Value and Index are its 16-bit parameters.
	/// </summary>
	public class CypressUsbCommand
	{
		public const int TYPE_GENERIC_COMMAND	= 0;
		public const int TYPE_EEPROM_COMMAND	= 1;
		// CypressUsbCommand constants

		public const byte VENDOR_REQUEST_OUT = 0x40;
		public const byte VENDOR_REQUEST_IN = 0xC0;

		public const byte REQUEST_CODE_EEPROM = 0xA2;
		 
		public ushort	len;
		public int		LenForDebug { get; set; }
		public int Type { get; set; }			// transfer commnad type
		/// <summary>
		/// Bit 7 of Request sets the direction: VENDOR_REQUEST_IN (0xC0) gives 1 and
		/// VENDOR_REQUEST_OUT (0x40) gives 0.
		/// </summary>
		public int Direction							// transfer commnad direction
		{
			get
			{
				if ((Request & 0x80) > 0)
					return 1;			//from device to host
				else
					return 0;
			}
		}
		public byte Request { get; set; }			// request bit map
		public byte RequestCode { get; set; }	// request
		public UInt16 Value { get; set; }		// value
		public UInt16 Index { get; set; }		// index
		/// <summary>
		/// EEcs is the low byte of Index, and EEbxaddr is the high byte.
		/// </summary>
		public byte EEcs							// CS for eeprom command
		{
			get
			{
				return ((byte)(Index & 0x00FF));
			}
			set
			{
				// The setter ORs the byte into Index without clearing that half first, so bits set
				// by an earlier assignment stay set.
				UInt32 temp = (uint)(value & 0xFF);
				Index |= (UInt16)temp;
			}
		}
		public byte EEbxaddr						// upper bits for eeprom command
		{
			get
			{
				return ((byte)((Index & 0xFF00) >> 8));
			}
			set
			{
				UInt32 temp = (UInt32)((value << 8) & 0xFF00);
				Index |= (UInt16)temp;
			}
		}
		/// <summary>
		/// EEaddr is a second name for Value, so writing either one changes both.
		/// </summary>
		public ushort EEaddr						// eeprom address
		{
			get
			{
				return Value;
			}
			set
			{
				Value = value;
			}
		}
		public byte[] data;
	}

	/// <summary>
	/// A value with a clamped increment step: the property setters clamp, while the constructors
	/// and the string loaders write the backing fields directly.
	/// </summary>
	public class DoubleParameter
	{
		public double UiVal
		{
			get { return uiVal; }
			set
			{
				// The maximum is checked first, so if MinVal were above MaxVal the result would
				// still be MaxVal.
				if (value > MaxVal) {
					uiVal = MaxVal;
					return;
				}
				if (value < MinVal) {
					uiVal = MinVal;
					return;
				}
				uiVal = value;
				
			}
		}
		public double MaxVal;
		public double MinVal;

		public double HwVal
		{
			get { return hwVal; }
			set
			{
				if (value > MaxVal)
				{
					hwVal = MaxVal;
					return;
				}

				if (value < MinVal)
				{
					hwVal = MinVal;
					return;
				}

				hwVal = value;

			}
		}
		private double[] incrPresets;
		public double IncrStep
		{
			get { return incrStep; }
			set
			{
				if (value > MaxStep)
				{
					incrStep = MaxStep;
					return;
				}
				if (value < MinStep)

				{
					incrStep = MinStep;
					return;
				}
				incrStep = value;

			}
		}
		
		public double MaxStep;
		public double MinStep;

		private double uiVal,hwVal,incrStep;
		
		public DoubleParameter()
		{
		}

		public DoubleParameter(double UiVal, double HwVal, double IncrStep, double MaxVal, double MinVal, double MaxStep, double MinStep)
		{
			this.MaxVal = MaxVal;
			this.MinVal = MinVal;
			this.MaxStep = MaxStep;
			this.MinStep = MinStep;

			this.uiVal = UiVal;
			this.hwVal = HwVal;
			this.incrStep = IncrStep;
		}

		/// <summary>
		/// MinStep and MaxStep come from the first and last presets, which assumes an ascending
		/// array with at least one entry. This is the only constructor that sets incrPresets, which
		/// SetIncrPreset needs.
		/// </summary>
		public DoubleParameter(double UiVal, double HwVal, double IncrStep, double MaxVal, double MinVal, double[] IncrPresets)
		{
			this.MaxVal = MaxVal;
			this.MinVal = MinVal;
			this.incrPresets=IncrPresets;
			this.MaxStep = IncrPresets[IncrPresets.Length-1];
			this.MinStep = IncrPresets[0];
			this.uiVal = UiVal;
			this.hwVal = HwVal;
			this.incrStep = IncrStep;
		}


		private void VerifyDoubleValue()
		{
			if (uiVal < MinVal)
				uiVal = MinVal;
			if (uiVal > MaxVal)
				uiVal = MaxVal;
		}

		public void Incr(IncrDirection IncrDir, double IncrCount)
		{
			// The total move is IncrCount times the step, clamped to [MinStep, MaxStep]. For
			// example, step 0.5 with count 3 gives 1.5, or 1 if MaxStep is 1. The result then
			// passes through the clamping UiVal setter.
			double temp = IncrCount * incrStep;
			if (temp < MinStep)
				temp = MinStep;
			if (temp > MaxStep)
				temp = MaxStep;
			if (IncrDir == IncrDirection.Up)
				UiVal += temp;
			else
				UiVal -= temp;
		}

		/// <summary>
		/// Moves incrStep IncrCount presets up or down; a count below 1 counts as 1. A step lying
		/// between two presets first snaps to the neighbour in the opposite direction. With presets
		/// {1,10,100,1000} and step 50, Up by 1 gives index 1 and then 100, while Down gives index
		/// 2 and then 10.
		/// </summary>
		public void SetIncrPreset(IncrDirection IncrDir, int IncrCount)
		{
			int idx=0;
			if (IncrCount < 1)
				IncrCount = 1;
			
			if (incrStep<= incrPresets[0])
					idx=0;
			else if (incrStep >= incrPresets[incrPresets.Length - 1])
					idx=incrPresets.Length - 1;
				else
				{
					// The loop starts at 1, so a step between presets[0] and presets[1] leaves idx
					// at 0. Up then still reaches presets[1], and Down clamps to presets[0].
					for (int i = 1; i < incrPresets.Length - 1; i++)
					{
						if (incrStep == incrPresets[i])
						{
							idx = i;
							break;
						}
						if (incrStep > incrPresets[i] && incrStep < incrPresets[i + 1])
						{
							if (IncrDir == IncrDirection.Up)
							{
								idx = i;
								break;
							}
							else
							{
								idx = i + 1;
								break;
							}
						}

					}
				}

			// Out-of-range targets clamp to the first or last preset.
			if (IncrDir == IncrDirection.Up)
			{
				if(idx + IncrCount < incrPresets.Length)
					incrStep = incrPresets[idx + IncrCount];
				else
					incrStep = incrPresets[incrPresets.Length-1];
			}
			else
			{
				if (idx - IncrCount >= 0)
					incrStep = incrPresets[idx - IncrCount];
				else
					incrStep = incrPresets[0];
			}

		}

		/// <summary>
		/// Expects the "value;step;" form written by GetSettingsString. Both sides use the current
		/// culture's number format. Only the value is clamped, and on a parse failure any field
		/// already assigned keeps its new value.
		/// </summary>
		public void LoadFromString(string ParamStr)
		{
			try
			{
				string[] temp = ParamStr.Split(';');

				uiVal = Convert.ToDouble(temp[0]);
				incrStep = Convert.ToDouble(temp[1]);

				VerifyDoubleValue();
			}
			catch
			{
				return;
			}
		}

		public void LoadIncrStepFromString(string ParamStr)
		{
			try
			{
				// Reads only the second field, leaving the value untouched and the step unclamped.
				string[] temp = ParamStr.Split(';');
				incrStep = Convert.ToDouble(temp[1]);
			}
			catch
			{
				return;
			}
		}

		public string GetSettingsString()
		{
			return string.Format("{0};{1};", uiVal.ToString(), incrStep.ToString());
		}

	}

	public class PLLModeString
	{
		private pllMode _mode;
		public PLLModeString()
		{
			// A parameterless instance defaults to cf_var, and Set ignores unknown text, so the
			// mode is never left undefined.
			_mode =  pllMode.cf_var;
		}
		public PLLModeString(pllMode m)
		{
			_mode = m;
		}

		public string Get()
		{
			String v ="";
			switch (_mode)
			{
				case pllMode.cf_fixed: v= "cf_fixed"; break;
				case pllMode.cf_var: v= "cf_var"; break;
				default: v="uncoded"; break;
			}
			return v;
		}
	public void Set(string v)
		{
			switch (v)
			{
				case "cf_fixed": _mode = pllMode.cf_fixed; return;				
				case "cf_var": _mode = pllMode.cf_var; return;
				default: return;
			}

		}
	public pllMode Mode {get { return _mode; }}
	} 

	/// <summary>
	/// Frequencies are in hertz. The FREQ_LIMIT values halve at each step from 3000 MHz down to
	/// 46.875 MHz.
	/// </summary>
	public class PLLconstants
	{
		
		// constants

		//MODES
		public const Int64 MIN_FREQ = 25000000;
		public const Int64 MAX_FREQ = 6000000000;
		public const Int64 FREQ_REF__50MHz = 50000000;
		public const Int64 STEP_FREQ__1MHz = 1000000;
		public const Int64 FREQ_LIMIT__3000MHz = 3000000000;
		public const Int64 FREQ_LIMIT__1500MHz = 1500000000;
		public const Int64 FREQ_LIMIT__750_0MHz = 750000000;
		public const Int64 FREQ_LIMIT__375_0MHz = 375000000;
		public const Int64 FREQ_LIMIT__187_5MHz = 187500000;
		public const Int64 FREQ_LIMIT__93_75MHz = 93750000;
		public const Int64 FREQ_LIMIT__46_875MHz = 46875000;
		public const int OP_MODE__AUTO_CONFIG = 0;
		public const int OP_MODE__MANUAL_INT = 1;
		public const int OP_MODE__MANUAL_FRAC = 2;
		public const int OP_MODE__MANUAL_CONFIG = 3;
		public const int OP_MODE__DISABLED = -1;
		
	}

	public class PLLOpModeString
	{
		private Int32 _opmode;
		public PLLOpModeString()
		{
			_opmode =  PLLconstants.OP_MODE__DISABLED;
		}
		public PLLOpModeString(Int32 opm)
		{
			_opmode = opm;
		}

		/// <summary>
		/// Only the two manual modes have names. The auto, manual-config and disabled codes,
		/// including the default DISABLED, all return "uncoded", and Set cannot select them.
		/// </summary>
		public string Get()
		{
			String v ="";
			switch (_opmode)
			{
				case PLLconstants.OP_MODE__MANUAL_INT: v= "integer"; break;
				case PLLconstants.OP_MODE__MANUAL_FRAC: v= "fractional"; break;
				default: v="uncoded"; break;
			}
			return v;
		}
		public void Set(string v)
		{
			switch (v)
			{
				case "integer": _opmode = PLLconstants.OP_MODE__MANUAL_INT; return;
				case "fractional": _opmode = PLLconstants.OP_MODE__MANUAL_FRAC; return;
				default: return;
			}

		}
		public Int32 Value {get { return _opmode; }}
	}
}
