namespace Wallpaper.Enums
{
    /// <summary>
    /// 内存类型
    /// </summary>
    public enum MemoryType
    {
        /// <summary>未知</summary>
        未知,

        /// <summary>其他</summary>
        其他,

        /// <summary>DRAM</summary>
        DRAM,

        /// <summary>同步DRAM</summary>
        同步DRAM,

        /// <summary>缓存DRAM</summary>
        缓存DRAM,

        /// <summary>EDO</summary>
        EDO,

        /// <summary>EDRAM</summary>
        EDRAM,

        /// <summary>VRAM</summary>
        VRAM,

        /// <summary>SRAM</summary>
        SRAM,

        /// <summary>RAM</summary>
        RAM,

        /// <summary>ROM</summary>
        ROM,

        /// <summary>闪存</summary>
        闪存,

        /// <summary>EEPROM</summary>
        EEPROM,

        /// <summary>FEPROM</summary>
        FEPROM,

        /// <summary>EPROM</summary>
        EPROM,

        /// <summary>CDRAM</summary>
        CDRAM,

        /// <summary>3DRAM</summary>
        _3DRAM,

        /// <summary>SDRAM</summary>
        SDRAM,

        /// <summary>SGRAM</summary>
        SGRAM,

        /// <summary>RDRAM</summary>
        RDRAM,

        /// <summary>DDR</summary>
        DDR,

        /// <summary>DDR2</summary>
        DDR2,

        /// <summary>DDR2 FB-DIMM</summary>
        DDR2_FB_DIMM,

        /// <summary>预留</summary>
        预留,

        /// <summary>DDR3</summary>
        DDR3,

        /// <summary>FBD2</summary>
        FBD2,

        /// <summary>DDR4</summary>
        DDR4,

        /// <summary>LPDDR</summary>
        LPDDR,

        /// <summary>LPDDR2</summary>
        LPDDR2,

        /// <summary>LPDDR3</summary>
        LPDDR3,

        /// <summary>LPDDR4</summary>
        LPDDR4,

        /// <summary>LPDDR4X</summary>
        LPDDR4X,

        /// <summary>DDR5</summary>
        DDR5,

        /// <summary>LPDDR5</summary>
        LPDDR5,
    }
}
