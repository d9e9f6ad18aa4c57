/*
 * Decodes and encodes the plug's correspondent records held in the user-parameter byte image:
 * eight indexed correspondents, one correspondent system and one correspondent service. On first
 * use, GetCorrespondent decodes all eight records into the m_Correspondents cache and checks each
 * protocol byte against its activation bit in byte 17. SetCorrespondent validates and writes one
 * record, sets its bit and clears the cache, so the next read decodes the image again. The system
 * and service records use the same id and number offsets, and their activation flags sit in bits 0
 * and 1 of byte 18. Protocols tied to IP addresses store their number as an IP address, and the
 * two VDS Secure Linux protocols pack a 12-character hexadecimal id into bit fields.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
	[TypeDevice(TypeDevice.Plug)]
	[Descriptor(3)]
	[TypeMemoryArea(TypeMemoryArea.UserParametersPlug)]
	public partial class MemoryAreaPlugUserParameters003Bo : MemoryAreaPlugUserParametersBo
	{
		/// <summary>
		/// Retrieves the correspondent the user wants to access
		/// </summary>
		/// <param name="correspondentIndex">the index value of the correspondent</param>
		/// <returns>the plug correspondent instance</returns>
		public PlugCorrespondent GetCorrespondent(NumberCorrespondent correspondentIndex)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetCorrespondent called.");

			// The cache is filled as a whole. The first call decodes all eight records, so one
			// inconsistent record makes every index fail until the image is corrected.
			if (m_Correspondents == null)
			{
				m_Correspondents = new List<PlugCorrespondent>();
				// Indexes 0 to 7 give eight records of 38 bytes starting at 392. The last record
				// ends at 695, right before the correspondent system record at 696, and the
				// service record follows one record length later at 734.
				for (int i = 0; i <= 7; i++)
				{
					// Worked example for i = 2: the record base is 2 × 38 + 392 = 468, the
					// listener is at 469, the id at 473 and the number at 481. The 25-byte number
					// then ends at 505, which is the last byte of the 38-byte record.
					var correspondentAddr = i * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START;
					var correspondentIdAddr = i * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START + USERPARAMS_CORRESPONDENT_ID_GAP;
					var correspondentListenerAddr = i * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START + USERPARAMS_CORRESPONDENT_LISTENER_GAP;
					var correspondentNumberAddr = i * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START + USERPARAMS_CORRESPONDENT_NUMBER_GAP;

					// The first byte of each record is its call protocol. When it reads Inactive,
					// the id, listener and number bytes are not decoded at all.
					var plugVariableCorrespondentCallProtocol = GetByteAsEnum<PlugVariableCorrespondentCallProtocol>(correspondentAddr);

					PlugCorrespondent plugCorrespondent;
					if (plugVariableCorrespondentCallProtocol != PlugVariableCorrespondentCallProtocol.Inactive)
					{
						string correspondentId;
						// The id width read depends on the protocol. ContactID reads 4 characters
						// through the ContactID non-digit map, FSK200 reads 5, and the other
						// digit-based protocols read 8 with no map.
						switch (plugVariableCorrespondentCallProtocol)
						{
							case PlugVariableCorrespondentCallProtocol.ContactID:
								correspondentId = GetStringAsDigits(correspondentIdAddr, USERPARAMS_CORRESPONDENT_ID_CONTACTID_LENGTH, USERPARAMS_CORRESPONDENT_ID_CONTACTID_NONDIGITS_GET);
								break;
							case PlugVariableCorrespondentCallProtocol.FSK200:
								correspondentId = GetStringAsDigits(correspondentIdAddr, USERPARAMS_CORRESPONDENT_ID_FSK2000CODE_LENGTH);
								break;
							case PlugVariableCorrespondentCallProtocol.ViewComIP:
								correspondentId = GetStringAsDigits(correspondentIdAddr, USERPARAMS_CORRESPONDENT_ID_VIEWCOMIP_LENGTH);
								break;
							case PlugVariableCorrespondentCallProtocol.SMS:
							case PlugVariableCorrespondentCallProtocol.Fsk2400:
							case PlugVariableCorrespondentCallProtocol.Mms:
							// These protocols read 8 characters through the ViewComIP length
							// constant, while SetCorrespondent writes them with the default
							// maximum length. Both constants are 8, so the read and write widths
							// agree.
							case PlugVariableCorrespondentCallProtocol.VdsSecure:
								correspondentId = GetStringAsDigits(correspondentIdAddr, USERPARAMS_CORRESPONDENT_ID_VIEWCOMIP_LENGTH);
								break;
							case PlugVariableCorrespondentCallProtocol.VdsPlantSiteMode:
							case PlugVariableCorrespondentCallProtocol.VdsMedSecMode:
								correspondentId = GetStringAsDigits(correspondentIdAddr, USERPARAMS_CORRESPONDENT_ID_VIEWCOMIP_LENGTH);
								break;
							case PlugVariableCorrespondentCallProtocol.VDSSecureLinux:
							case PlugVariableCorrespondentCallProtocol.VDSSecureOtpLinux:
								{
									// The id is 12 hexadecimal characters packed into bit fields.
									// For each counter, GetStructure supplies the byte offset and
									// bit placement, and the extracted value is appended in
									// uppercase hex, so a field value of 10 adds 'A' and 3 adds
									// '3'.
									var sb = new System.Text.StringBuilder();
									for (byte counter = 0; counter < USERPARAMS_CORRESPONDENT_ID_VDSSECUREIP_LENGTH; counter++)
									{
										var structure = GetStructure(counter);
										var value = GetNumberFromBits(correspondentIdAddr + structure.ByteGap, 1, structure.StructGap, structure.StructLength, 1);

										sb.Append(value.ToString("X"));
									}
									correspondentId = sb.ToString();
								}
								break;
							// Protocol values not listed here get an empty id, but their listener
							// and number are still decoded below.
							default:
								correspondentId = string.Empty;
								break;
						}

						// The listener is the byte right after the protocol byte, read as an
						// AlarmSystemFunctionState.
						var plugCorrespondentListener = GetByteAsEnum<AlarmSystemFunctionState>(correspondentListenerAddr);
						// The number is decoded as an IP address for the protocols that
						// IsCallProtocolAssociatedToIPAddresses accepts. All other protocols use a
						// 25-character digit string with the number non-digit map, which mirrors
						// the two write paths in SetCorrespondent.
						var plugCorrespondentNumber = IsCallProtocolAssociatedToIPAddresses(plugVariableCorrespondentCallProtocol)
							? GetStringAsIPAddress(correspondentNumberAddr, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_INNERSTRUCTLENGTH, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_LEADING, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_SEPARATOR)
							: GetStringAsDigits(correspondentNumberAddr, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_GET);

						plugCorrespondent = new PlugCorrespondent
							(plugVariableCorrespondentCallProtocol
							, correspondentId
							, plugCorrespondentListener
							, plugCorrespondentNumber
							);
					}
					else
					{
						// An inactive record is returned with an empty id and number and a zero
						// listener, whatever the image holds after the protocol byte.
						plugCorrespondent = new PlugCorrespondent
							(plugVariableCorrespondentCallProtocol
							, string.Empty
							, 0
							, string.Empty
							);
					}

					// Consistency rule: the activation bit in byte 17 must be set exactly when the
					// protocol is not Inactive. For example, ViewComIP with its bit clear fails,
					// and so does Inactive with its bit set.
					var correspondentActivated = GetCorrespondentActivated((NumberCorrespondent)i);
					var correspondentShouldBeActivated = correspondentActivated == AlarmSystemFunctionState.Active && plugCorrespondent.CallProtocol != PlugVariableCorrespondentCallProtocol.Inactive;
					var correspondentShouldBeDeactivated = correspondentActivated == AlarmSystemFunctionState.Inactive && plugCorrespondent.CallProtocol == PlugVariableCorrespondentCallProtocol.Inactive;

					if (!(correspondentShouldBeActivated || correspondentShouldBeDeactivated))
					{
						var errorMessage = string.Concat
							(
								GetType().Name
							,   " - Method GetCorrespondent - The value 'correspondentActivated' does not match the expected rules for correspondent "
							,   i
							,	"."
							);

						m_Logger.Error(errorMessage);

						// The cache is cleared before this throws, so a later call decodes the
						// memory image again.
						m_Correspondents = null;
						// The message carries the record index i, so the caller can tell which of
						// the eight records broke the rule.
						throw new MemoryAreaException(string.Concat("The value 'correspondentActivated' does not match the expected rules for correspondent ", i));

					}

					// Records are appended in index order, so a record's list position equals the
					// NumberCorrespondent value used in the lookup below.
					m_Correspondents.Add(plugCorrespondent);
				}
			}

			// A NumberCorrespondent value outside 0 to 7 makes the List indexer throw
			// ArgumentOutOfRangeException.
			return m_Correspondents[(int)correspondentIndex];
		}

		/// <summary>
		/// Maps a character position of the packed VDS Secure id to its bit layout. Counters 2k and
		/// 2k+1 share byte offset k; the even counter gets bit shift 4 and length 8, and the odd
		/// one gets shift 0 and length 4. Counters 0 to 11, the ones the id uses, cover offsets 0
		/// to 5. The cases reach offset 7 at counter 15, and any larger counter falls back to the
		/// values of counter 0.
		/// </summary>
		private PlugCorrrespondentVdsSecurIpIdCharacterStructure GetStructure(byte counter)
		{
			int gapNummer;
			int bitShift;
			int length;
			switch (counter)
			{
				case 0:
					gapNummer = 0;
					bitShift = 4;
					length = 8;
					break;
				case 1:
					gapNummer = 0;
					bitShift = 0;
					length = 4;
					break;
				case 2:
					gapNummer = 1;
					bitShift = 4;
					length = 8;
					break;
				case 3:
					gapNummer = 1;
					bitShift = 0;
					length = 4;
					break;
				case 4:
					gapNummer = 2;
					bitShift = 4;
					length = 8;
					break;
				case 5:
					gapNummer = 2;
					bitShift = 0;
					length = 4;
					break;
				case 6:
					gapNummer = 3;
					bitShift = 4;
					length = 8;
					break;
				case 7:
					gapNummer = 3;
					bitShift = 0;
					length = 4;
					break;
				case 8:
					gapNummer = 4;
					bitShift = 4;
					length = 8;
					break;
				case 9:
					gapNummer = 4;
					bitShift = 0;
					length = 4;
					break;
				case 10:
					gapNummer = 5;
					bitShift = 4;
					length = 8;
					break;
				case 11:
					gapNummer = 5;
					bitShift = 0;
					length = 4;
					break;
				case 12:
					gapNummer = 6;
					bitShift = 4;
					length = 8;
					break;
				case 13:
					gapNummer = 6;
					bitShift = 0;
					length = 4;
					break;
				case 14:
					gapNummer = 7;
					bitShift = 4;
					length = 8;
					break;
				case 15:
					gapNummer = 7;
					bitShift = 0;
					length = 4;
					break;
				default:
					gapNummer = 0;
					bitShift = 4;
					length = 8;
					break;
			}
			// A new structure object is built on every call from the three chosen values, and both
			// the read and write loops call this once per character.
			var structure = new PlugCorrrespondentVdsSecurIpIdCharacterStructure(gapNummer, bitShift, length);
			return structure;
		}

		/// <summary>
		/// Retrieves the 'correspondent system' the user wants to access
		/// </summary>
		/// <returns>the plug correspondent system instance</returns>
		/// <exception cref="MemoryAreaException">thrown if business rules are not satisfied</exception>
		public PlugCorrespondentSystem GetCorrespondentSystem()
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetCorrespondentSystem called.");

			// The system record reuses the correspondent layout from base 696: 8 id characters at
			// 701 and a 25-character number at 709, with the number decoded through the number
			// non-digit map.
			var correspondentSystemId = GetStringAsDigits(USERPARAMS_CORRESPONDENT_SYSTEM_START + USERPARAMS_CORRESPONDENT_ID_GAP, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
			var correspondentSystemNumber = GetStringAsDigits(USERPARAMS_CORRESPONDENT_SYSTEM_START + USERPARAMS_CORRESPONDENT_NUMBER_GAP, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_GET);
			// The system activation flag is bit 0 of byte 18.
			var correspondentSystemActivated = GetCorrespondentSystemActivated();

			// Active requires both strings to be non-empty, and Inactive requires both to be
			// empty. Any mix throws, for example an Active flag with an empty id, or an Inactive
			// flag with a number still stored.
			var correspondentSystemShouldNotBeNull = correspondentSystemActivated == AlarmSystemFunctionState.Active && !string.IsNullOrEmpty(correspondentSystemId) && !string.IsNullOrEmpty(correspondentSystemNumber);
			var correspondentSystemShouldBeNull = correspondentSystemActivated == AlarmSystemFunctionState.Inactive && string.IsNullOrEmpty(correspondentSystemId) && string.IsNullOrEmpty(correspondentSystemNumber);

			if (!(correspondentSystemShouldNotBeNull || correspondentSystemShouldBeNull))
			{
				var errorMessage = GetType().Name +
						   " - Method GetCorrespondentSystem - The value 'correspondentSystemActivated' does not match the expected rules.";

				m_Logger.Error(errorMessage);

				throw new MemoryAreaException("The value 'correspondentSystemActivated' does not match the expected rules");
			}

			// The result is built from the decoded strings whatever the flag; when the record is
			// inactive, both strings are empty.
			return new PlugCorrespondentSystem(correspondentSystemId, correspondentSystemNumber);
		}

		/// <summary>
		/// Retrieves the 'correspondent service' the user wants to access
		/// </summary>
		/// <returns>the plug correspondent service instance</returns>
		/// <exception cref="MemoryAreaException">thrown if business rules are not satisfied</exception>
		public PlugCorrespondentSystem GetCorrespondentService()
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetCorrespondentService called.");

			// The service record uses the same layout from base 734: id at 739 and number at 747.
			// Its activation flag is bit 1 of byte 18.
			var correspondentServiceId = GetStringAsDigits(USERPARAMS_CORRESPONDENT_SERVICE_START + USERPARAMS_CORRESPONDENT_ID_GAP, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
			var correspondentServiceNumber = GetStringAsDigits(USERPARAMS_CORRESPONDENT_SERVICE_START + USERPARAMS_CORRESPONDENT_NUMBER_GAP, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_GET);
			var correspondentServiceActivated = GetCorrespondentServiceActivated();

			// The same rule as for the system record: the flag and the fullness of both strings
			// must agree, or a MemoryAreaException is thrown.
			var correspondentServiceShouldNotBeNull = correspondentServiceActivated == AlarmSystemFunctionState.Active && !string.IsNullOrEmpty(correspondentServiceId) && !string.IsNullOrEmpty(correspondentServiceNumber);
			var correspondentServiceShouldBeNull = correspondentServiceActivated == AlarmSystemFunctionState.Inactive && string.IsNullOrEmpty(correspondentServiceId) && string.IsNullOrEmpty(correspondentServiceNumber);

			if (!(correspondentServiceShouldNotBeNull || correspondentServiceShouldBeNull))
			{
				var errorMessage = GetType().Name +
						   " - Method GetCorrespondentService - The value 'correspondentServiceActivated' does not match the expected rules.";

				m_Logger.Error(errorMessage);

				throw new MemoryAreaException("The value 'correspondentServiceActivated' does not match the expected rules");
			}

			// The service is returned as a PlugCorrespondentSystem, the same type used for the
			// system record.
			return new PlugCorrespondentSystem(correspondentServiceId, correspondentServiceNumber);
		}

		/// <summary>
		/// Retrieves the correspondent activate state
		/// </summary>
		/// <param name="correspondentIndex">the index value of the correspondent</param>
		/// <returns>the boolean conf value</returns>
		public AlarmSystemFunctionState GetCorrespondentActivated(NumberCorrespondent correspondentIndex)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetCorrespondentActivated called.");

			// The correspondent index is used directly as the bit position in byte 17, so index 3
			// reads bit 3.
			if (!GetBit(USERPARAMS_CORRESPONDENT_ACTIVATED_BYTE, (int)correspondentIndex))
				return AlarmSystemFunctionState.Inactive;

			return AlarmSystemFunctionState.Active;
		}

		/// <summary>
		/// Retrieves the 'correspondent system' activate state
		/// </summary>
		/// <returns>the boolean conf value</returns>
		public AlarmSystemFunctionState GetCorrespondentSystemActivated()
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetCorrespondentSystemActivated called.");

			// This is bit 0 of byte 18, the same byte that holds the service flag in bit 1.
			if (!GetBit(USERPARAMS_CORRESPONDENT_SYSTEM_ACTIVATED_BYTE, USERPARAMS_CORRESPONDENT_SYSTEM_ACTIVATED_GAP))
				return AlarmSystemFunctionState.Inactive;

			return AlarmSystemFunctionState.Active;
		}

		/// <summary>
		/// Retrieves the 'correspondent service' activate state
		/// </summary>
		/// <returns>the boolean conf value</returns>
		public AlarmSystemFunctionState GetCorrespondentServiceActivated()
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetCorrespondentServiceActivated called.");

			// This is bit 1 of byte 18; bit 0 holds the system flag and bit 2 the credit
			// monitoring edited flag.
			if (!GetBit(USERPARAMS_CORRESPONDENT_SERVICE_ACTIVATED_BYTE, USERPARAMS_CORRESPONDENT_SERVICE_ACTIVATED_GAP))
				return AlarmSystemFunctionState.Inactive;

			return AlarmSystemFunctionState.Active;
		}

		/// <summary>
		/// Stores the correspondent in the memory area business object.
		/// <para />
		/// <seealso cref="GetCorrespondent"/> for usage example
		/// </summary>
		/// <param name="correspondentIndex">the index value of the correspondent</param>
		/// <param name="plugCorrespondent">the plug correspondent value wrapper</param>
		/// <exception cref="System.ArgumentNullException">thrown if method parameters are null</exception>
		/// <exception cref="MemoryAreaException">thrown if business rules are not satisfied</exception>
		public void SetCorrespondent(NumberCorrespondent correspondentIndex, PlugCorrespondent plugCorrespondent)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SetCorrespondent called.");

			// The null check comes before any write, so a null argument leaves the image
			// unchanged.
			if (plugCorrespondent == null)
			{
				var errorMessage = GetType().Name +
					   " - Method SetCorrespondent - The parameter 'plugCorrespondent' is null.";

				m_Logger.Error(errorMessage);

				throw new ArgumentNullException("plugCorrespondent", "The parameter 'plugCorrespondent' is null");
			}

			// An active protocol needs a non-empty Id and Number. Inactive is accepted whatever
			// its Id and Number hold, because those fields are cleared below. Validation runs
			// before any write, so a rejected value leaves the image unchanged.
			var plugCorrespondentShouldNotBeNull = (plugCorrespondent.CallProtocol != PlugVariableCorrespondentCallProtocol.Inactive && !string.IsNullOrEmpty(plugCorrespondent.Id) && !string.IsNullOrEmpty(plugCorrespondent.Number));
			var plugCorrespondentShouldBeNull = plugCorrespondent.CallProtocol == PlugVariableCorrespondentCallProtocol.Inactive;

			if (!(plugCorrespondentShouldNotBeNull || plugCorrespondentShouldBeNull))
			{
				var errorMessage = GetType().Name +
						   " - Method SetCorrespondent - The parameter 'plugCorrespondent' does not match the expected rules.";

				m_Logger.Error(errorMessage);

				throw new MemoryAreaException("The parameter 'plugCorrespondent' does not match the expected rules");
			}

			// The same address arithmetic as in GetCorrespondent; for example, index 0 gives base
			// 392, listener 393, id 397 and number 405.
			var correspondentAddr = (int)correspondentIndex * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START;
			var correspondentIdAddr = (int)correspondentIndex * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START + USERPARAMS_CORRESPONDENT_ID_GAP;
			var correspondentListenerAddr = (int)correspondentIndex * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START + USERPARAMS_CORRESPONDENT_LISTENER_GAP;
			var correspondentNumberAddr = (int)correspondentIndex * USERPARAMS_CORRESPONDENT_LENGTH + USERPARAMS_CORRESPONDENT_START + USERPARAMS_CORRESPONDENT_NUMBER_GAP;

			// The activation bit is derived from the protocol, which keeps the rule
			// GetCorrespondent enforces: the bit is set exactly when the protocol is not Inactive.
			SetCorrespondentActivated(correspondentIndex, plugCorrespondent.CallProtocol);
			SetByte(correspondentAddr, (byte)plugCorrespondent.CallProtocol);

			if (plugCorrespondent.CallProtocol != PlugVariableCorrespondentCallProtocol.Inactive)
			{
				switch (plugCorrespondent.CallProtocol)
				{
					case PlugVariableCorrespondentCallProtocol.ContactID:
						// Here SetStringFromDigits gets both the protocol's 4-character length and
						// the 8-character field size, whereas the read side passes only the
						// protocol length. The ContactID non-digit map is applied in the write
						// direction.
						SetStringFromDigits(correspondentIdAddr, plugCorrespondent.Id, USERPARAMS_CORRESPONDENT_ID_CONTACTID_LENGTH, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH, USERPARAMS_CORRESPONDENT_ID_CONTACTID_NONDIGITS_SET);
						break;
					case PlugVariableCorrespondentCallProtocol.FSK200:
						// The FSK200 id is written with the 5-character length inside the
						// 8-character field, matching the 5 characters GetCorrespondent reads
						// back.
						SetStringFromDigits(correspondentIdAddr, plugCorrespondent.Id, USERPARAMS_CORRESPONDENT_ID_FSK2000CODE_LENGTH, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
						break;
					case PlugVariableCorrespondentCallProtocol.ViewComIP:
						SetStringFromDigits(correspondentIdAddr, plugCorrespondent.Id, USERPARAMS_CORRESPONDENT_ID_VIEWCOMIP_LENGTH, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
						break;
					case PlugVariableCorrespondentCallProtocol.SMS:
					case PlugVariableCorrespondentCallProtocol.Fsk2400:
					case PlugVariableCorrespondentCallProtocol.Mms:
					case PlugVariableCorrespondentCallProtocol.VdsSecure:
						// These protocols write up to 8 characters, the same width the read side
						// uses through the ViewComIP length constant.
						SetStringFromDigits(correspondentIdAddr, plugCorrespondent.Id, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
						break;
					case PlugVariableCorrespondentCallProtocol.VdsPlantSiteMode:
					case PlugVariableCorrespondentCallProtocol.VdsMedSecMode:
						SetStringFromDigits(correspondentIdAddr, plugCorrespondent.Id, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
						break;
					case PlugVariableCorrespondentCallProtocol.VDSSecureLinux:
					case PlugVariableCorrespondentCallProtocol.VDSSecureOtpLinux:
						{
							// The 8-byte id field is reset first, with six zero bytes for the
							// packed characters and 0xFF in the last two, so the bit writes below
							// start from known bytes.
							SetBytes(correspondentIdAddr, new byte[] { 0, 0, 0, 0, 0, 0, 0xFF, 0xff });
							// An Id shorter than 12 characters is left-padded with '0', so "1A2"
							// becomes "0000000001A2". A longer Id is not trimmed, and only its
							// first 12 characters are written.
							char[] charArray = (plugCorrespondent.Id.Length == USERPARAMS_CORRESPONDENT_ID_VDSSECUREIP_LENGTH ? plugCorrespondent.Id : plugCorrespondent.Id.PadLeft(USERPARAMS_CORRESPONDENT_ID_VDSSECUREIP_LENGTH, '0')).ToCharArray();
							for (byte i = 0; i < USERPARAMS_CORRESPONDENT_ID_VDSSECUREIP_LENGTH; i++)
							{
								PlugCorrrespondentVdsSecurIpIdCharacterStructure structure = GetStructure(i);
								// Each character is parsed as one hexadecimal digit from 0 to 15
								// and written at the position GetStructure gives for i. A
								// character that is not a hex digit makes byte.Parse throw
								// FormatException.
								SetBitsFromNumber(correspondentIdAddr + structure.ByteGap, structure.StructGap, structure.StructLength, byte.Parse(charArray[i].ToString(), System.Globalization.NumberStyles.HexNumber));
							}
						}

						break;
					default:
						// A non-inactive protocol not listed above stores an empty id in the
						// 8-character field.
						SetStringFromDigits(correspondentIdAddr, string.Empty, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
						break;
				}

				SetByte(correspondentListenerAddr, (byte)plugCorrespondent.Listener);

				// IP-based protocols write the number through SetStringFromIPAddress, using a
				// 12-character layout of 3-character blocks padded with '0' and split on '.',
				// inside the 25-byte field. All other protocols write digits with the number
				// non-digit map.
				if (IsCallProtocolAssociatedToIPAddresses(plugCorrespondent.CallProtocol))
				{
					SetStringFromIPAddress(correspondentNumberAddr, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_INNERSTRUCTLENGTH, plugCorrespondent.Number, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_LEADING, USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_SEPARATOR);
				}
				else
				{
					SetStringFromDigits(correspondentNumberAddr, plugCorrespondent.Number, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_SET);
				}
			}
			else
			{
				// For an inactive record the id, listener and number are cleared, so no earlier
				// values stay in the image.
				SetStringFromDigits(correspondentIdAddr, string.Empty, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
				SetByte(correspondentListenerAddr, 0x00);
				SetStringFromDigits(correspondentNumberAddr, string.Empty, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_SET);
			}

			m_Correspondents = null; // so the memory area is reloaded next time GetCorrespondent() is called (grouped protocol)
		}

		/// <summary>
		/// Stores the 'correspondent system' in the memory area business object.
		/// <para />
		/// <seealso cref="GetCorrespondentSystem"/> for usage example
		/// </summary>
		/// <param name="plugCorrespondentSystem">the plug correspondent system value wrapper</param>
		/// <exception cref="System.ArgumentNullException">thrown if method parameters are null</exception>
		/// <exception cref="MemoryAreaException">thrown if business rules are not satisfied</exception>
		public void SetCorrespondentSystem(PlugCorrespondentSystem plugCorrespondentSystem)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SetCorrespondentSystem called.");

			if (plugCorrespondentSystem == null)
			{
				var errorMessage = GetType().Name +
					   " - Method SetCorrespondentSystem - The parameter 'plugCorrespondentSystem' is null.";

				m_Logger.Error(errorMessage);

				throw new ArgumentNullException("plugCorrespondentSystem", "The parameter 'plugCorrespondentSystem' is null");
			}

			// There is no protocol here, so the fullness of both strings decides the state. Both
			// filled activates the record, both null or empty deactivates it, and one of each
			// throws.
			var plugCorrespondentSystemShouldNotBeNull = (!string.IsNullOrEmpty(plugCorrespondentSystem.Id) && !string.IsNullOrEmpty(plugCorrespondentSystem.Number));
			var plugCorrespondentSystemShouldBeNull = (string.IsNullOrEmpty(plugCorrespondentSystem.Id) && string.IsNullOrEmpty(plugCorrespondentSystem.Number));

			if (!(plugCorrespondentSystemShouldNotBeNull || plugCorrespondentSystemShouldBeNull))
			{
				var errorMessage = GetType().Name +
						   " - Method SetCorrespondentSystem - The parameter 'plugCorrespondentSystem' does not match the expected rules.";

				m_Logger.Error(errorMessage);

				throw new MemoryAreaException("The parameter 'plugCorrespondentSystem' does not match the expected rules");
			}

			SetCorrespondentSystemActivated(plugCorrespondentSystemShouldNotBeNull); // Activate the correspondent system if it is filled else the correspondent system is deactivated

			// These writes use the offsets GetCorrespondentSystem reads, with the id at 701 and
			// the number at 709, so a stored value reads back through the same layouts.
			SetStringFromDigits(USERPARAMS_CORRESPONDENT_SYSTEM_START + USERPARAMS_CORRESPONDENT_ID_GAP, plugCorrespondentSystem.Id, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
			SetStringFromDigits(USERPARAMS_CORRESPONDENT_SYSTEM_START + USERPARAMS_CORRESPONDENT_NUMBER_GAP, plugCorrespondentSystem.Number, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_SET);
		}

		/// <summary>
		/// Stores the 'correspondent service' in the memory area business object.
		/// <para />
		/// <seealso cref="GetCorrespondentService"/> for usage example
		/// </summary>
		/// <param name="plugCorrespondentService">the plug correspondent service value wrapper</param>
		/// <exception cref="System.ArgumentNullException">thrown if method parameters are null</exception>
		/// <exception cref="MemoryAreaException">thrown if business rules are not satisfied</exception>
		public void SetCorrespondentService(PlugCorrespondentSystem plugCorrespondentService)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SetCorrespondentService called.");

			if (plugCorrespondentService == null)
			{
				var errorMessage = GetType().Name +
					   " - Method SetCorrespondentService - The parameter 'plugCorrespondentService' is null.";

				m_Logger.Error(errorMessage);

				throw new ArgumentNullException("plugCorrespondentService", "The parameter 'plugCorrespondentService' is null");
			}

			// The same rule as for the system record: both strings filled or both empty, otherwise
			// a MemoryAreaException is thrown before anything is written.
			var plugCorrespondentServiceShouldNotBeNull = (!string.IsNullOrEmpty(plugCorrespondentService.Id) && !string.IsNullOrEmpty(plugCorrespondentService.Number));
			var plugCorrespondentServiceShouldBeNull = (string.IsNullOrEmpty(plugCorrespondentService.Id) && string.IsNullOrEmpty(plugCorrespondentService.Number));

			if (!(plugCorrespondentServiceShouldNotBeNull || plugCorrespondentServiceShouldBeNull))
			{
				var errorMessage = GetType().Name +
						   " - Method SetCorrespondentService - The parameter 'plugCorrespondentService' does not match the expected rules.";

				m_Logger.Error(errorMessage);

				throw new MemoryAreaException("The parameter 'plugCorrespondentService' does not match the expected rules");
			}

			SetCorrespondentServiceActivated(plugCorrespondentServiceShouldNotBeNull); // Activate the correspondent service if it is filled else the correspondent service is deactivated

			// The id is written at 739 and the number at 747, the offsets GetCorrespondentService
			// reads.
			SetStringFromDigits(USERPARAMS_CORRESPONDENT_SERVICE_START + USERPARAMS_CORRESPONDENT_ID_GAP, plugCorrespondentService.Id, USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH);
			SetStringFromDigits(USERPARAMS_CORRESPONDENT_SERVICE_START + USERPARAMS_CORRESPONDENT_NUMBER_GAP, plugCorrespondentService.Number, USERPARAMS_CORRESPONDENT_NUMBER_LENGTH, USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_SET);
		}

		/// <summary>
		/// Stores the correspondent activate state in the memory area business object.
		/// </summary>
		/// <param name="correspondentIndex">the index value of the correspondent</param>
		/// <param name="callProtocol">the call protocol of the correspondent</param>
		private void SetCorrespondentActivated(NumberCorrespondent correspondentIndex, PlugVariableCorrespondentCallProtocol callProtocol)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SetCorrespondentActivated called.");

			// The correspondent index selects the bit in byte 17. Inactive clears it and every
			// other protocol sets it.
			SetBit(USERPARAMS_CORRESPONDENT_ACTIVATED_BYTE, (int)correspondentIndex, callProtocol != PlugVariableCorrespondentCallProtocol.Inactive);
		}

		/// <summary>
		/// Stores the correspondent system activate state in the memory area business object.
		/// </summary>
		/// <param name="bothValuesAreFilled">true if the default number is not empty and the default id is not empty</param>
		private void SetCorrespondentSystemActivated(bool bothValuesAreFilled)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SetCorrespondentSystemActivated called.");

			// Bit 0 of byte 18 is set when both system values are filled and cleared when both are
			// empty.
			SetBit(USERPARAMS_CORRESPONDENT_SYSTEM_ACTIVATED_BYTE, USERPARAMS_CORRESPONDENT_SYSTEM_ACTIVATED_GAP, bothValuesAreFilled);
		}

		/// <summary>
		/// Stores the correspondent service activate state in the memory area business object.
		/// </summary>
		/// <param name="bothValuesAreFilled">true if the default number is not empty and the default id is not empty</param>
		private void SetCorrespondentServiceActivated(bool bothValuesAreFilled)
		{
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SetCorrespondentServiceActivated called.");

			// Bit 1 of byte 18 is set when both service values are filled and cleared when both
			// are empty.
			SetBit(USERPARAMS_CORRESPONDENT_SERVICE_ACTIVATED_BYTE, USERPARAMS_CORRESPONDENT_SERVICE_ACTIVATED_GAP, bothValuesAreFilled);
		}

		/// <summary>
		/// Tells if the call protocol is associated to IP address or not
		/// </summary>
		/// <param name="callProtocol">the call protocol</param>
		/// <returns>True if the call protocol uses an IP address as number else false</returns>
		private bool IsCallProtocolAssociatedToIPAddresses(PlugVariableCorrespondentCallProtocol callProtocol)
		{
			// Six protocols store their number as an IP address: ViewComIP and the five VDS
			// variants listed. Every other protocol, including SMS, Mms and ContactID, stores a
			// digit string.
			return (
					   callProtocol == PlugVariableCorrespondentCallProtocol.ViewComIP
					   || callProtocol == PlugVariableCorrespondentCallProtocol.VdsSecure
					   || callProtocol == PlugVariableCorrespondentCallProtocol.VdsPlantSiteMode
					   || callProtocol == PlugVariableCorrespondentCallProtocol.VdsMedSecMode
					   || callProtocol == PlugVariableCorrespondentCallProtocol.VDSSecureLinux
					   || callProtocol == PlugVariableCorrespondentCallProtocol.VDSSecureOtpLinux
				   );
		}
	}
}
