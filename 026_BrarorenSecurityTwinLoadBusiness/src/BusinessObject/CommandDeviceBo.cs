/*
 * A command device linked to its channel through CommandChannelId and classified by
 * TypeCommandGroup. Only Id and DateLastLogin can change after construction. The four-argument
 * constructor generates a new Guid, while the five-argument one keeps the Id it is given.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public class CommandDeviceBo
    {
        public Guid Id { get; set; }
        public Guid CommandChannelId { get; private set; }
        public TypeCommandGroup TypeCommandGroup { get; private set; }
        public string Name { get; private set; }
        public DateTime DateLastLogin { get; set; }

        public CommandDeviceBo(Guid id, Guid commandChannelId, TypeCommandGroup typeCommandGroup, string name, DateTime dateLastLogin)
        {
	        Id = id;
	        CommandChannelId = commandChannelId;
	        TypeCommandGroup = typeCommandGroup;
	        Name = name;
	        DateLastLogin = dateLastLogin;
        }

        public CommandDeviceBo(Guid commandChannelId, TypeCommandGroup typeCommandGroup, string name, DateTime dateLastLogin)
            :this(Guid.NewGuid(), commandChannelId, typeCommandGroup, name, dateLastLogin)
        {
        }
    }
}
