namespace Braroren.Security.TwinLoad.Infrastructure.Enums
{
    /// <summary>
    /// Category of a node of the navigation trees (and of the device synthesis pages). Its name
    /// travels as the "treeviewnodecategory" navigation parameter and its value as the integer of
    /// DeviceNavigationRequestEvent.
    /// </summary>
    public enum TreeViewNodeCategory
    {
        /// <summary>
        /// No category. Listed first, so it is zero and the default.
        /// </summary>
        Undefined,
        Installation,
        AlarmSystem,
        Commands,
        Command,
        /// <summary>
        /// 5: the detector models of the camera pages publish this value as a literal.
        /// </summary>
        Detector = 5,
        Detectors,
        Sirens,
        Siren,
        Transmittors,
        Transmittor,
        /// <summary>
        /// 11: the camera models publish this value as a literal.
        /// </summary>
        Camera = 11,
        Cameras,
        GenericTransceivers,
        RadioRelay,
        Receptor,
        Plug,
        InputCard,
        ServiceCodeHandbadge,
        ALL,
        ZONE,
        OPERATING_DIAGNOSTIC,
        NODE_CATEGORIE_DEVICE_DETECTOR_GROUP,
        NODE_CATEGORIE_DEVICE_REMOTE_GROUP,
        NODE_CATEGORIE_TRANSMITTOR_GROUP,
        NODE_CATEGORIE_GENERICTRANSCEIVER_GROUP,
        CiePanelBraroren,
        ControlCiePanelBraroren,
        BackgroundDetectorBrarorenTechno,
        BarrierBrarorenTechno,
        DetectorHangerTechno,
        UserInterfaceDevice,
        UltrasonicCiePanelBraroren,
        ReceptorCommand,
        LightReceptorCommand,
        Relay1ReceptorCommand,
        Relay2ReceptorCommand,
        Relay3ReceptorCommand,
        Relay4ReceptorCommand,
        SystemRelays,
        RelayCommand,
        AuxiliaryOutputCommand,
        AudioOutputCommand,
        VisualOutputCommand
    }
}
