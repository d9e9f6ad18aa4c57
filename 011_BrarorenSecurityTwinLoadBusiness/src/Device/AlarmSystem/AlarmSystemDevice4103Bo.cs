/*
 * Extends AlarmSystemDevice3103Bo with its own rule for the new Transcap software version and a
 * lambda-typed parameter visibility lookup. Construction only forwards to the base class, from
 * explicit values, a parameter dictionary or an existing AlarmSystemDevice103Bo.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using System.Linq.Expressions;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem
{
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(16643)]
    public class AlarmSystemDevice4103Bo : AlarmSystemDevice3103Bo
    {
        /// <summary>
        /// If the factory options are a MemoryAreaAlarmSystemFactoryOptions6102Bo, that object's
        /// own NewTranscapSoftwareVersion is returned. Otherwise a Version is built with
        /// TranscapSoftwareVersion as the minor part, so a value of 5 gives 0.5.0.
        /// </summary>
        public override Version NewTranscapSoftwareVersion { get { return (AlarmSystemFactoryOptions as MemoryAreaAlarmSystemFactoryOptions6102Bo) != null ? ((MemoryAreaAlarmSystemFactoryOptions6102Bo)AlarmSystemFactoryOptions).NewTranscapSoftwareVersion : new Version(0, AlarmSystemFactoryOptions.TranscapSoftwareVersion, 0); } }

        #region Constructor / Factory

        /// <summary>
        /// The dictionary constructor chains here with Guid.Empty ids and address "000000". Unlike
        /// the alarm devices, it takes no device index.
        /// </summary>
        public AlarmSystemDevice4103Bo(Guid id, Guid installationId, String addresInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, addresInova, dateLastLogin, memoryAreas, loaded)
        { }
        // ReSharper disable RedundantBaseConstructorCall
        public AlarmSystemDevice4103Bo(IDictionary<String, Object> parameters)
            : this(Guid.Empty, Guid.Empty, "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters)) { }
        // ReSharper restore RedundantBaseConstructorCall
        public AlarmSystemDevice4103Bo(AlarmSystemDevice103Bo device) : base(device) { }

        #endregion

        #region Functions

        /// <summary>
        /// The selector is typed to this class, so callers can pick a member with a lambda such as
        /// d =&gt; d.SomeProperty. ObjectUtils.GetMemberInfo receives the expression and its result
        /// goes to the base overload.
        /// </summary>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<AlarmSystemDevice4103Bo, TValue>> selector)
        { return base.GetParameterVisibility(ObjectUtils.GetMemberInfo(selector)); }

        #endregion

    }
}
