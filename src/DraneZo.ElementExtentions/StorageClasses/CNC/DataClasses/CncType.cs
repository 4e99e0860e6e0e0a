/*
 * Enum of machine kinds whose implicit int values count up from zero in declaration order, so
 * Metroll is 0 and EasyFrameEzx is 26.
 */
namespace DraneZo.ElementExtentions.StorageClasses.CNC.DataClasses
{
    public enum CncType
    {
        Metroll,
        Howick, 
        SimpleLog,
        HowickMetroll,
        HowickMetrollLog,
        /// <summary>
        /// None is 5, not 0, so a default(CncType) value reads as Metroll rather than None.
        /// </summary>
        None,
        PinacleX5,
        HundeggerSC1,
        HundeggerBvx21,
        RandekCutSawSPL728,
        BTLX,
        WUP,
        CDT4,
        BTL,
        BtlCltPanels,
        MetCon,
        ScotSim,
        HowickV2,
        RoyalAMS_XL206,
        BvxCltPanels,
        Pinnacle,
        EasyFrameEstiFrame,
        SpidaCncMachine,
        KnudsonKfsT1420,
        MiTekEhxIN4HornetSaw, 
        Arkitech,
        EasyFrameEzx,
    }
}
