/*
 * Builds detector, plug, keypad and event-log objects from hand-filled byte arrays through the
 * device and memory-area factories resolved from the shared program fixture. It then checks that
 * the factories pick the expected versioned classes, decode fields at fixed offsets, and write
 * edits back into the same bytes. Detector704 supplies the area set that NewDetector and the
 * missing-area test start from, so moving an offset there changes what several tests expect. The
 * catalog test reads products, cameras and lens bundles by reference through services resolved the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>Device and memory-area objects built from raw bytes, and the catalogs, through the device
    /// services (012) the program's container resolves.</summary>
    public class DeviceServicesTests : IClassFixture<ProgramFixture>
    {
        private readonly IDeviceFactoryService m_Devices;
        private readonly IMemoryAreaFactoryService m_Areas;
        private readonly ProgramFixture m_Program;

        /// <summary>
        /// xUnit builds a new instance of this class for each test but passes the same fixture each
        /// time, so every test's factories come from one container.
        /// </summary>
        public DeviceServicesTests(ProgramFixture program)
        {
            m_Program = program;
            m_Devices = program.Resolve<IDeviceFactoryService>();
            m_Areas = program.Resolve<IMemoryAreaFactoryService>();
        }

        /// <summary>The areas a 704 detector answers with; lens choice at 0x26, coded reference in the production area.</summary>
        private static IDictionary<TypeMemoryArea, MemoryAreaBo> Detector704(byte lensChoice, int refCode)
        {
            // Raw.Area builds each area from its type, a per-area number and a length; the
            // UserParameters area carries 0x0704, the same number NewDetector passes to the device
            // factory.
            var areas = new Dictionary<TypeMemoryArea, byte[]>
            {
                { TypeMemoryArea.UserParameters, Raw.Area(TypeMemoryArea.UserParameters, 0x0704, 512) },
                { TypeMemoryArea.Learning, Raw.Area(TypeMemoryArea.Learning, 0x0703, 512) },
                { TypeMemoryArea.FactoryOptions, Raw.Area(TypeMemoryArea.FactoryOptions, 0x0701, 512) },
                { TypeMemoryArea.FactorySettings, Raw.Area(TypeMemoryArea.FactorySettings, 0x0702, 512) },
                { TypeMemoryArea.AfterSalesService, Raw.Area(TypeMemoryArea.AfterSalesService, 0x0705, 512) },
                { TypeMemoryArea.Version, Raw.Area(TypeMemoryArea.Version, 0x0000, 32) },
                { TypeMemoryArea.Production, Raw.Area(TypeMemoryArea.Production, 0x0001, 512) }
            };
            // The lens byte is the only user parameter set;
            // ParameterIsReadAndWrittenBackIntoTheBytes reads a 1 here as FourMeters.
            areas[TypeMemoryArea.UserParameters][0x26] = lensChoice;
            byte[] production = areas[TypeMemoryArea.Production];
            // Bytes 16 to 18 become the AddressInova text, one hex pair per byte, so these three
            // give "0A0B0C".
            production[16] = 0x0A; production[17] = 0x0B; production[18] = 0x0C;
            // The coded reference is stored big-endian in bytes 23 and 24: 1009 is 0x03F1, written
            // as 0x03 then 0xF1.
            production[23] = (byte)(refCode >> 8); production[24] = (byte)refCode;
            // ToDictionary returns a new dictionary on each call, so a caller that removes an
            // area, as the missing-area test does, changes no other test's set.
            return areas.ToDictionary(a => a.Key, a => new MemoryAreaBo(Guid.NewGuid(), Guid.Empty, DateTime.Now, a.Value, true));
        }

        private DetectorDevice704Bo NewDetector()
        {
            // The index 3 passed here comes back as DeviceIndex, and the number 0x0704 with
            // TypeDevice.Detector selects the 704 class.
            DeviceBo device = m_Devices.GetVersionedDevice(Detector704(1, 1009), 0x0704, "000000", TypeDevice.Detector, 3, null, true, DateTime.Now);
            // IsType fails the test if the factory chose another class; otherwise it returns the
            // object already cast.
            return Assert.IsType<DetectorDevice704Bo>(device);
        }

        [Fact]
        public void DetectorAndItsAreasAreBuiltFromTheDescriptorAndBytes()
        {
            DetectorDevice704Bo detector = NewDetector();
            Assert.IsType<MemoryAreaDetectorUserParameters704Bo>(detector.MemoryBlocks[TypeMemoryArea.UserParameters]);
            Assert.IsType<MemoryAreaDetectorLearning703Bo>(detector.MemoryBlocks[TypeMemoryArea.Learning]);
            Assert.IsType<MemoryAreaDetectorAfterSalesService705Bo>(detector.MemoryBlocks[TypeMemoryArea.AfterSalesService]);
            Assert.IsType<MemoryAreaCommonProduction1Bo>(detector.MemoryBlocks[TypeMemoryArea.Production]);
            Assert.Equal(3, detector.DeviceIndex);
            Assert.Equal(1009, detector.CodedReference);
            Assert.Equal("0A0B0C", detector.AddressInova);
        }

        [Fact]
        public void ParameterIsReadAndWrittenBackIntoTheBytes()
        {
            DetectorDevice704Bo detector = NewDetector();
            Assert.Equal(CarirLensChoice.FourMeters, detector.LensChoice);
            // A freshly built device starts unedited, so the later true can only come from the
            // setter.
            Assert.False(detector.IsEdited);

            detector.LensChoice = CarirLensChoice.TwelveMeters;

            // The setter writes the enum's byte value into the user-parameters content, so
            // TwelveMeters lands as 3 at 0x26.
            Assert.Equal(3, detector.MemoryBlocks[TypeMemoryArea.UserParameters].Content[0x26]);
            Assert.True(detector.IsEdited);
            Assert.Equal(CarirLensChoice.TwelveMeters, detector.LensChoice);
        }

        [Fact]
        public void CodeWrittenIntoAKeypadsEmptySlotIsMarkedForSaving()
        {
            byte[] bytes = Raw.Area(TypeMemoryArea.AccessCodes, 0x0603, 640);
            for (int i = 16; i < 28; i++) bytes[i] = 0xFF;      // no access code set
            // The Command device type, together with the number 0x0603 in the bytes, yields the
            // 603 access-codes class.
            var codes = Assert.IsType<MemoryAreaCommandAccessCodes603Bo>(m_Areas.GetVersionedMemoryArea(TypeDevice.Command, new MemoryAreaBo(bytes), TypeMemoryArea.AccessCodes, true));

            codes.SetAccessCode(AccessCodeTypes.Installer, "123456");

            // The code set is read back unchanged, and IsEdited flags the area as changed so it is
            // saved.
            Assert.Equal("123456", codes.GetAccessCode(AccessCodeTypes.Installer));
            Assert.True(codes.IsEdited);
        }

        [Fact]
        public void PlugsVdsInitializationKeyIsMarkedValidWhenGivenAndInvalidWhenReset()
        {
            // A 4003 plug holding the default key (869 to 900) marked valid (901).
            var areas = new Dictionary<TypeMemoryArea, byte[]>
            {
                { TypeMemoryArea.UserParametersPlug, Raw.Area(TypeMemoryArea.UserParametersPlug, 0x4003, 1024) },
                { TypeMemoryArea.ProductionPlug, Raw.Area(TypeMemoryArea.ProductionPlug, 0x0001, 512) },
                { TypeMemoryArea.FactoryOptionsPlug, Raw.Area(TypeMemoryArea.FactoryOptionsPlug, 0x0002, 512) },
                { TypeMemoryArea.UserParametersVideo, Raw.Area(TypeMemoryArea.UserParametersVideo, 0x0005, 512) }
            };
            byte[] user = areas[TypeMemoryArea.UserParametersPlug];
            // The key occupies the 32 bytes from 869 to 900, all 0xFF here; byte 901 is its
            // validity flag.
            for (int i = 869; i < 901; i++) user[i] = 0xFF;
            user[901] = 1;
            DeviceBo device = m_Devices.GetVersionedDevice(areas.ToDictionary(a => a.Key, a => new MemoryAreaBo(Guid.NewGuid(), Guid.Empty, DateTime.Now, a.Value, true)), 0x4003, "000000", TypeDevice.Plug, 0, null, true, DateTime.Now);
            var plug = Assert.IsType<PlugDevice4003Bo>(device);

            plug.ResetVdsSecurIpInitializationKey();
            // Resetting marks the key invalid by writing 0 to flag byte 901.
            Assert.Equal(0, plug.MemoryBlocks[TypeMemoryArea.UserParametersPlug].Content[901]);
            // The stored key given again: marked valid.
            plug.VdsSecurIpInitializationKey = plug.VdsSecurIpInitializationKeyDefault();
            // Assigning the value that VdsSecurIpInitializationKeyDefault returns sets the flag
            // back to 1.
            Assert.Equal(1, plug.MemoryBlocks[TypeMemoryArea.UserParametersPlug].Content[901]);
        }

        [Fact]
        public void CatalogsAnswerByReference()
        {
            var catalog = m_Program.Resolve<IDeviceCatalogService>();
            Assert.Equal("TL-DX704", catalog.GetProduct(1009).RefCom);
            // An unknown reference gives null rather than throwing; the camera lookup likewise
            // returns null unless both the manufacturer and the model match.
            Assert.Null(catalog.GetProduct(4242));
            Assert.Equal("HandledbySonyCgi", catalog.GetCameraByManufacturer("Sony", "SNC-STANDIN").CgiType);
            Assert.Null(catalog.GetCameraByManufacturer("Sony", "OTHER"));

            // The lens choice is passed as its byte value; TwelveMeters has two bundles, while an
            // unlisted value such as 99 yields an empty collection rather than null.
            var bundles = m_Program.Resolve<ICarirLensCatalogService>().GetCarirLensBundles((byte)CarirLensChoice.TwelveMeters);
            Assert.Equal(2, bundles.Count);
            Assert.Empty(m_Program.Resolve<ICarirLensCatalogService>().GetCarirLensBundles(99));
        }

        [Fact]
        public void UnknownDeviceOrAreaGivesNothingAndMissingAreasAreRefused()
        {
            // The unknown number 0x7777 makes both factories return null instead of throwing.
            Assert.Null(m_Devices.GetVersionedDevice(new Dictionary<TypeMemoryArea, MemoryAreaBo>(), 0x7777, "000000", TypeDevice.Unknown, 0, null, true, DateTime.Now));
            Assert.Null(m_Areas.GetVersionedMemoryArea(TypeDevice.Detector, new MemoryAreaBo(Raw.Area(TypeMemoryArea.Status, 0x7777, 32)), TypeMemoryArea.Status, true));

            IDictionary<TypeMemoryArea, MemoryAreaBo> areas = Detector704(1, 1009);
            areas.Remove(TypeMemoryArea.UserParameters);
            // A known device that lacks one of its areas, here UserParameters, is refused with
            // DeviceFactoryServiceException rather than a null result.
            Assert.Throws<DeviceFactoryServiceException>(() => m_Devices.GetVersionedDevice(areas, 0x0704, "000000", TypeDevice.Detector, 0, null, true, DateTime.Now));
        }

        [Fact]
        public void EventLogAreaDecodesAKnownEvent()
        {
            byte[] bytes = Raw.Area(TypeMemoryArea.EventLog, 0x0106, 1020);
            bytes[17] = 1;      // one event
            bytes[19] = 1;      // the next one goes to slot 1
            // Writes one ten-byte record at offset 20: year 24, month 6, day 15, hour 10, minute
            // 30, the event type, then 0x11, device number 5, 0x33 and 0x44.
            new byte[] { 24, 6, 15, 10, 30, (byte)AlarmSystemEventLogEventType.Detector, 0x11, 5, 0x33, 0x44 }.CopyTo(bytes, 20);

            MemoryAreaBo area = m_Areas.GetVersionedMemoryArea(TypeDevice.AlarmSystem, new MemoryAreaBo(bytes), TypeMemoryArea.EventLog, true);

            IMemoryAreaEventLog log = Assert.IsType<MemoryAreaAlarmSystemEventLog106Bo>(area);
            var item = log.Events.Single();
            // The record's first five bytes are read as year, month, day, hour and minute, so 24,
            // 6, 15, 10, 30 decodes as day 15, month 6, year 24, at 10:30.
            Assert.Equal(new[] { 15, 6, 24, 10, 30 }, new[] { (int)item.Day, item.Month, item.Year, item.Hour, item.Minute });
            Assert.Equal(AlarmSystemEventLogEventType.Detector, (AlarmSystemEventLogEventType)item.EventType);
            // For a Detector event, the device number is the 5 stored after 0x11.
            Assert.Equal(5, log.GetEventDeviceNumber(item.Index, AlarmSystemEventLogEventType.Detector));
            // GetEventInfo1 throws MemoryAreaException for a Detector event, so callers must check
            // the event type before asking for that value.
            Assert.Throws<MemoryAreaException>(() => log.GetEventInfo1(item.Index, AlarmSystemEventLogEventType.Detector));
        }
    }
}
