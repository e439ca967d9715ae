/*
 * Declares enumerations of modes and settings; no member has an explicit value, so each one's
 * underlying int is its position from zero, and reordering or inserting members changes those
 * numbers.
 */
namespace Cute17_2_FM_Parser {
	public enum EnumAcsAlgorithm {
		Bdot,
		Quaternion,
		Reserved2,
		Reserved3,
		Reserved4,
		Reserved5,
		Reserved6,
		NoControl
	};

	public enum EnumAdsAlgorithm {
		Quest,
		ReQuest,
		ExtendedkalmanFilter,
		UnscentedkalmanFilter,
		Reserved4,
		Reserved5,
		Reserved6,
		Reset
	};

	public enum EnumAllDataFrequency {
		_1Second,
		_2Second,
		_5Second,
		_10Second,
		_30Second,
		_60Second,
		_120Second,
		CustomSecond
	};

	public enum EnumAmateurServiceMode {
		Disable,
		DownlinkOnly,
		UplinkOnly,
		BothEnable,
		/// <summary>
		/// Reserve_4 keeps 4 occupied, so the Admin members stay at 5, 6 and 7 and Maintenance at
		/// 8.
		/// </summary>
		Reserve_4,
		AdminDownlinkAvailable,
		AdminUplinkAvailable,
		AdminFullControl,
		Maintenance
	};

	public enum EnumCameraStatus {
		Off,
		Working,
		Completion,
		WarmingUp
	};

	public enum EnumFmInterval {
		_1Second,
		_2Second,
		_3Second,
		_5Second,
		_10Second,
		_30Second,
		_60Second,
		CustomSecond
	};

	public enum EnumFmPacketMode {
		Normal3Frames,
		Normal2Frames,
		Normal1Frame,
		Gyro10HzData,
		SunSensorAllData,
		Picture,
		PastData,
		MainUpdate,
		FileDownload,
		PerfectSensorData,
		DaqMessage,
		CommHouseKeeping,
		CommFramRead,
		CommMessage,
		/// <summary>
		/// Reserve_e holds 14, leaving Message at 15.
		/// </summary>
		Reserve_e,
		Message
	};

	public enum EnumFmProtocol {
		AfskAx25,
		GmskAx25,
		AfskSrll,
		GmskSrll
	};

	public enum EnumImageFormat {
		Binary,
		Yuv,
		Jpeg,
		Thumbnail
	};

	public enum EnumUpdateFilePartitionMode {
		/// <summary>
		/// These are 0, 1 and 2, not 64, 32 and 16.
		/// </summary>
		_64,
		_32,
		_16
	};

	public enum EnumUpdateProgramKind {
		Main,
		TakePicture,
		ACS,
		ADS,
		Other
	};
}
