using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// Memory area enumeration
	/// </summary>
    public enum TypeMemoryArea
    {
        #region --- TT & MODULES (10000 à 6FFF) ---
        /// <summary>
        /// Unknown memory area
        /// </summary>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		Unknown = (0),
        /// <summary>
        /// Configuration memory area
        /// </summary>
        /// <remarks>
        /// This area contains all the parameters read and written by the setup program.
        /// All the parameters that are modified by this program are listed in the memory cartography.
        /// This area is based on 5 blocks.
        /// Block 0: General parameters (time slot limits, transmission power).
        /// Block 1: Security parameters, common to the TwinTT interface and to each module
        /// (access code, anti-tamper activation, integrated siren period, reset log).
        /// Block 2: Specific parameters of the central, modules and TwinTT interface
        /// (calibration parameter, activation of a TwinTT interface output).
        /// Block 3: Specific parameters of each output of the central, TwinTT interface and modules.
        /// (announcement type, triggering duration).
        /// Block 4: System parameters (read-only): empty emitter location,
        /// last empty emitter location, address book updates, system information, error code.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		UserParameters = (4),
        /// <summary>
        /// Configuration memory parameters optional for specific services
        /// </summary>
        /// <remarks>
        /// Non canonical memory space
        /// </remarks>
        [IsOptional(true)]              // Optional parameter
        [IsOptional(false, TypeDevice.Alarm)]
        [IsOptional(false, TypeDevice.Relay)]
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		AfterSalesService = (5),
        /// <summary>
        /// Factory settings information memory area
        /// </summary>
        /// <remarks>
        /// These parameters can not be modified by the user.
        /// They are used for the network administration (change of time slot),
        /// or by the manufacturer to identify the central and the TwinTT emitter interface (versioning).
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		FactorySettings = (6),
        /// <summary>
        /// Event log memory area
        /// </summary>
        [IsOptional(true)]              // Optional parameter
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(180)]      // 180 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(180)]            // Old timeout number of connection before going to a status something bad with the device (180 = 3 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		EventLog = (16),
        /// <summary>
        /// Memory area to read the access codes
        /// </summary>
        /// <remarks>
        /// This area contains immutable.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		AccessCodes = (17),
        /// <summary>
        /// Vocal messages memory area
        /// </summary>
        [IsOptional(true)]              // Optional parameter
        [IntervalPendingRequest(5000)]  // 5000 ms between each intent to contact the device
        [NumberPendingRequest(360)]      // 360 max number of connection request each of 5000 ms (by device)
        [TimeOutSession(1800)]            // Old timeout number of connection before going to a status something bad with the device (1800 = 30 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		VocalMessages = (21),
        /// <summary>
        /// Memory area to adjust HF power constant
        /// </summary>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		Calibration = (25),
        /// <summary>
        /// Memory area to read device status
        /// </summary>
        /// <remarks>
        /// This memory is used for the device acknowledgement.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		Status = (26),
        #endregion

        #region --- PLUG (A000 à A00F) ---
        /// <summary>
        /// Configuration memory area
        /// </summary>
        /// <remarks>
        /// This area contains all the parameters read and written by the setup program.
        /// This area is based on 3 blocks.
        /// Block 0-1-2: General, output specific and security parameters
        /// Block 3: Location, installation, back light, reset to 0 and diagnostic consulting area.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		UserParametersPlug = (29),
        #endregion

        #region --- PLUG AND FIRMWARE ---
        /// <summary>
        /// Production memory area
        /// </summary>
        /// <remarks>
        /// These parameters can not be modified by the user.
        /// They are used to identify the product (versioning).
        /// This area contains serial number and manufacturing date.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		ProductionPlug = (30),
        /// <summary>
        /// Vocal message association area
        /// </summary>
        [IsOptional(true)]              // Optional parameter
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		VocalMessagesAssociation = (31), //very specialized alarm devices
        /// <summary>
        /// Production memory area
        /// </summary>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		Production = (32),
        /// <summary>
        /// Learning memory area
        /// </summary>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(3000)]            // Writing delay time between each frame in ms
		Learning = (33),
        /// <summary>
        /// Event log debug memory area
        /// </summary>
        [IsOptional(true)]              // Optional parameter
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(180)]      // 180 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(180)]            // Old timeout number of connection before going to a status something bad with the device (180 = 3 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		EventLogDebug = (34),
        /// <summary>
        /// Factory option free use for non standard functions
        /// </summary>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		FactoryOptions = (35),

		/// <summary>
		/// Memory area* to read movies or snapshots captured by the Carir devices on a Sd card
        /// *no cache addresses
        /// </summary>
		[IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
		[NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
		[TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
		[WritingDelay(0)]                // Writing delay time between each frame in ms
		CarirMovie = (36),
			
		/// <summary>
		/// Memory area to read snapshots captured by the Carir devices on a Sd card
		/// </summary>
		[IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
		[NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
		[TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
		[WritingDelay(0)]                // Writing delay time between each frame in ms
        CarirSnapshot = (38),
			
        /// <summary>
        /// Memory area containing a factory settings table
        /// </summary>
        /// <remarks>
        /// This table is compatible with ancien Inova radio plugs.
        /// No products are currently using this memory area.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		FactorySettingsPlug = (39),
        /// <summary>
        /// Memory area containing factory options
        /// </summary>
        /// <remarks>
        /// This memory area is compatible with ancien Inova Manager plugs
        /// No products are currently using this memory area.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		FactoryOptionsPlug = (40),
        /// <summary>
        /// Service clients memory area
        /// </summary>
        /// <remarks>
        /// This area is only accessible through a programming interface.
        /// Nothing can be done on this point.
        /// Activation of special zones (Histotel TT or TwinTT ZM).
        /// </remarks>
        [IsOptional(true)]              // Optional parameter
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		AfterSalesServicePlug = (41),
        /// <summary>
        /// Data area of automatic on/off day consumer unit
        /// </summary>
        /// <remarks>
        /// Configuration of four programmable actions: choice of a day or date, choice of a time slot, activation of scenarios and lighting.
        /// No products are currently using this memory area.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		AutomaticOnOff = (42),

		/// <summary>
		/// Memory area for user parameters of Video devices
		/// </summary>
		[IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
		[NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
		[TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
		[WritingDelay(0)]                // Writing delay time between each frame in ms
		UserParametersVideo = (43),
			
        /// <summary>
        /// Memory area to flash products principal microcontroller run a code
        /// </summary>
        /// <remarks>
        /// Principal microcontroller run a code.
        /// </remarks>
        [IntervalPendingRequest(5000)]  // 5000 ms between each intent to contact the device
        [NumberPendingRequest(360)]      // 360 max number of connection request each of 5000 ms (by device)
        [TimeOutSession(1800)]           // Old timeout number of connection before going to a status something bad with the device (1800 = 30 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		FirmwarePrincipal = (12),
			
        /// <summary>
        /// Memory area to flash products principal microcontroller run a code
        /// </summary>
        /// <remarks>
        /// Principal microcontroller run a code.
        /// </remarks>
        [IntervalPendingRequest(5000)]  // 5000 ms between each intent to contact the device
        [NumberPendingRequest(360)]      // 360 max number of connection request each of 5000 ms (by device)
        [TimeOutSession(1800)]           // Old timeout number of connection before going to a status something bad with the device (1800 = 30 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		FirmwarePincipalPlug = (44),

        /// <summary>
        /// Memory area for configuration used by devices than are emmitting and receiving radio (2 radios at the same time) during runtime
        /// </summary>
        [IsOptional(true)]              // Optional parameter
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		Stack = (48),

        /// <summary>
        /// Memory area for configuration used by hand badges
        /// </summary>
        [IsOptional(true)]              // Optional parameter
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
        HandBadge = (49),

		/// <summary>
		/// Memory area to flash products FPGA run a code
		/// </summary>
		/// <remarks>
		/// Principal microcontroller run a code.
		/// </remarks>
		[IntervalPendingRequest(5000)]  // 5000 ms between each intent to contact the device
		[NumberPendingRequest(360)]      // 360 max number of connection request each of 5000 ms (by device)
		[TimeOutSession(1800)]           // Old timeout number of connection before going to a status something bad with the device (1800 = 30 min 0 sec)
		[WritingDelay(0)]                // Writing delay time between each frame in ms
		FirmwareVideo = (50),
			
		/// <summary>
		/// Memory area to flash products FPGA run a code
		/// </summary>
		/// <remarks>
		/// Principal microcontroller run a code.
		/// </remarks>
		[IntervalPendingRequest(5000)]  // 5000 ms between each intent to contact the device
		[NumberPendingRequest(360)]      // 360 max number of connection request each of 5000 ms (by device)
		[TimeOutSession(1800)]           // Old timeout number of connection before going to a status something bad with the device (1800 = 30 min 0 sec)
		[WritingDelay(0)]                // Writing delay time between each frame in ms
		FirmwareVideo2 = (53),
			
        /// <summary>
        /// Memory area to flash products radio
        /// </summary>
        /// <remarks>
        /// Radio.
        /// </remarks>
        [IntervalPendingRequest(5000)]  // 5000 ms between each intent to contact the device
        [NumberPendingRequest(360)]      // 360 max number of connection request each of 5000 ms (by device)
        [TimeOutSession(1800)]           // Old timeout number of connection before going to a status something bad with the device (1800 = 30 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		FirmwareRadio = (14),
        #endregion

        #region --- COMMON PLUG AND TT ---
        /// <summary>
        /// All Plug memory area
        /// </summary>
        /// <remarks>
        /// The selection of this memory area is used to store in the same memory area operations of different memory
        /// space between TwinTT and plugTwinTT.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		AllPlug = (65533),
        /// <summary>
        /// All memory areas
        /// </summary>
        /// <remarks>
        /// The selection of this memory area stores in the same memory area all the operations of ALL parameters,
        /// bin and pictures.
        /// </remarks>
        [IntervalPendingRequest(1000)]  // 1000 ms between each intent to contact the device
        [NumberPendingRequest(120)]      // 120 max number of connection request each of 1000 ms (by device)
        [TimeOutSession(120)]            // Old timeout number of connection before going to a status something bad with the device (120 = 2 min 0 sec)
        [WritingDelay(0)]                // Writing delay time between each frame in ms
		All = (65535),
        #endregion
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		Statistics = 1,
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		Version = 2,
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		ControlledRelaysSettings = 3,
		[IsOptional(true)]
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		CardReader = 7,
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		IplineKernel = 8,
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		ModuleKernel = 9,
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		ModuleProduct = 10,
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		ProductKernel = 11,
		[IsOptional(true)]
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		MEMORY_AREA_TYPE_POWER_SUPPLY = 13,
		[IsOptional(true)]
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		MEMORY_AREA_TYPE_DEVICE_IDENTIFICATION = 15,
		[IsOptional(true)]
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		MEMORY_AREA_TYPE_PARAMETERS_PROTECTIONS = 18,
		[IsOptional(true)]
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		MEMORY_AREA_TYPE_FACTORY_PARAMETERS = 19,
		[IsOptional(true)]
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		MEMORY_AREA_TYPE_HARDWARE_IDENTIFICATION = 20,
		[IsOptional(true)]
		[IntervalPendingRequest(1000)]
		[NumberPendingRequest(120)]
		[TimeOutSession(120)]
		[WritingDelay(0)]
		MEMORY_AREA_TYPE_INSTALLATION_ID = 22
    }
}
