using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System
{
    /// <summary>
    /// Minimum firmware versions compared with System.Version, so "3.15.4" is higher than "3.2.0"
    /// because each part is compared as a number.
    /// </summary>
    public class FirmwareVersion
    {
        // Version minimale requise pour transf√©rer les firmwares
        public static readonly Version MAIN_FIRMWARE_MINIMAL_VERSION_REQUIRED = new Version("6.0.0");
        /// <summary>
        /// Minimum versions each device must report before its firmware may be transferred.
        /// </summary>
        public static readonly Version TRANSCAP_FIRMWARE_MINIMAL_VERSION_REQUIRED = new Version("3.15.4");
        public static readonly Version PLUG_FIRMWARE_MINIMAL_VERSION_REQUIRED = new Version("7.0.0");
        public static readonly Version KEYBOARD_FIRMWARE_MINIMAL_VERSION_REQUIRED = new Version("5.3.0");
        /// <summary>
        /// Version("1.0.0") leaves build and revision parts unset; comparing with a version that
        /// sets them treats the unset parts as lower.
        /// </summary>
        public static readonly Version GATE_FIRMWARE_MINIMAL_VERSION_REQUIRED = new Version("1.0.0");

        // Version minimale de la centrale pour transf√©rer les firmwares suppl√©mentaires
        public static readonly Version MAIN_FIRMWARE_MINIMAL_VERSION_FOR_SECONDARY_UPDATE = new Version("2.1.0");
        
        // 2 Juin 2014 : Version minimale de la centrale pour lire/ecrire les messages vocaux
        public static readonly Version MAIN_FIRMWARE_MINIMAL_VERSION_FOR_SAVE_VOCAL_MESSAGES = new Version("4.2.0");

        // 25 Juin 2014 : Version minimale de la centrale pour utiliser la zone m√©moire badge √† badge
        public static readonly Version MAIN_FIRMWARE_MINIMAL_VERSION_FOR_HAND_BADGE_MEMORY_AREA = new Version("5.0.0");

        // 22 Aout 2014 : Version minimale de la centrale pour utiliser la visibilit√© des dates de photos
        public static readonly Version MAIN_FIRMWARE_MINIMAL_VERSION_FOR_CARIR_OUTDOOR_SNAPSHOT_VISIBILITY = new Version("5.2.0");

        // Version minimale du plug pour transfÈrer les firmwares supplÈmentaires
        public static readonly Version PLUG_FIRMWARE_MINIMAL_VERSION_FOR_FURTHER_UPDATE = new Version("2.1.0");

        // Version minimale du plug pour utiliser les cam√©ras
        public static readonly Version PLUG_FIRMWARE_MINIMAL_VERSION_FOR_CAMERAS = new Version("4.2.0");

        // 02 Juin 2014 : Version minimale du plug pour lire/ecrire les messages vocaux
        public static readonly Version PLUG_FIRMWARE_MINIMAL_VERSION_FOR_SAVE_VOCAL_MESSAGES = new Version("4.3.0");

        // 10 Juillet 2014 : Version minimale du firmware du transmittor pour transf√©rer les messages vocaux
        public static readonly Version TRANSMITTOR_MAIN_FIRMWARE_MINIMAL_VERSION_FOR_TRANSFER_VOCAL_MESSAGES = new Version("3.1.0");

        // 22 Aout 2014 : Version minimale du firmware du transmittor pour transf√©rer les dates de photos CarIR
        public static readonly Version TRANSMITTOR_MAIN_FIRMWARE_MINIMAL_VERSION_FOR_CARIR_OUTDOOR_SNAPSHOT_VISIBILITY = new Version("4.2.0");

		// 16 sept 2014 : Version minimale du firmware du dongle
		public static readonly Version DONGLE_FIRMWARE_MINIMAL_VERSION_REQUIRED = new Version("1.0.15");
    }
}
