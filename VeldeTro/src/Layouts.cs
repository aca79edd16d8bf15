/*
 * Fixed-size structs with explicit layout that lay named, typed fields over the raw bytes of one
 * record, so a buffer filled byte by byte can then be read field by field without parsing. Each
 * struct starts with a byte field at offset 0 to receive the bytes, and the unsafe structs expose
 * the whole record as a fixed byte array. Multi-byte fields read their bytes in the host's byte
 * order. The declared Size keeps each struct exactly as long as its record, including bytes that
 * no field names.
 */
using System;
using System.Runtime.InteropServices;

namespace VeldeTro
{
    /// <summary>
    /// One licence record (12 bytes): [0..3] id, [4] options, [5] flags, [6..9] date (days),
    /// [10..11] CRC16 over bytes 0..9. byte_array is the first byte of the record.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct licence_layout
    {
        /// <summary>
        /// Declared as a single byte, so code that takes in the whole record works from this
        /// field's address. Size = 12 still makes the struct span all twelve bytes, including the
        /// id bytes 0..3 and the CRC bytes 10..11, which no field names.
        /// </summary>
        [FieldOffset(0)] public byte byte_array;
        [FieldOffset(4)] public byte options;
        [FieldOffset(5)] public byte flags;
        /// <summary>
        /// A 4-byte value at offset 6, so it covers bytes 6..9 and is not on a 4-byte boundary.
        /// Explicit layout permits this, and the value is read in the host's byte order.
        /// </summary>
        [FieldOffset(6)] public UInt32 date_day;
    }

    /// <summary>
    /// One zero-point history record (file 0x7100). Devices before FW 3.0.1 send the first
    /// 40 bytes, later ones 64.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public unsafe struct zero_point_layout
    {
        /// <summary>
        /// Overlays every field below, so filling these 64 bytes fills the whole record. If only
        /// the first 40 bytes are written, as in the shorter form, DriveGain, DenComp,
        /// AmplStability and PrsMean (bytes 40..55) keep whatever the struct held before.
        /// </summary>
        [FieldOffset(0)] public fixed byte byte_array[64];
        [FieldOffset(0)] public UInt32 rtc_seconds;
        [FieldOffset(4)] public UInt32 TotalRunTime;
        [FieldOffset(8)] public float ZeroPointPhase;
        [FieldOffset(12)] public UInt32 ZeroPointPeriod;
        [FieldOffset(16)] public float ZeroTubeTemp;
        [FieldOffset(20)] public float ZeroTorBarTemp;
        [FieldOffset(24)] public UInt16 amplitudeDrive;
        [FieldOffset(26)] public UInt16 ZeroingNumberOfSamples;
        [FieldOffset(28)] public float variancePhase;
        [FieldOffset(32)] public float variancePeriod;
        /// <summary>
        /// factory_flag takes bytes 36..37. Bytes 38..39 belong to no field, so the newer fields
        /// start exactly at the 40-byte boundary of the shorter form.
        /// </summary>
        [FieldOffset(36)] public UInt16 factory_flag;
        // FW 3.0.1 and later
        [FieldOffset(40)] public float DriveGain;
        [FieldOffset(44)] public float DenComp;
        [FieldOffset(48)] public float AmplStability;
        [FieldOffset(52)] public float PrsMean;
    }

    /// <summary>
    /// One precision flow analysis (histogram) record as the 0x48/0x2A reply brings it, from the
    /// reply's first byte: up to 50 ADC samples or 32 X, Y, Z vibration triples after the header.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 218)]
    public unsafe struct histogram_record_layout
    {
        /// <summary>
        /// Covers all 218 bytes. The typed fields below read from it, starting after three leading
        /// bytes that no field names.
        /// </summary>
        [FieldOffset(0)] public fixed byte byte_array[218];
        [FieldOffset(3)] public byte Histogram_Status;
        /// <summary>
        /// An 8-byte value at offset 4, ending at byte 11, where TimeIncrement starts.
        /// </summary>
        [FieldOffset(4)] public UInt64 Timestamp;
        [FieldOffset(12)] public UInt32 TimeIncrement;
        /// <summary>
        /// The area from offset 18 to the end holds at most 50 floats (18 + 50 × 4 = 218) or 32
        /// triples of 16-bit values (18 + 96 × 2 = 210), which matches the two record kinds in the
        /// summary.
        /// </summary>
        [FieldOffset(16)] public UInt16 Sample_Count;
        /// <summary>
        /// Samples and Vibration_samples share offset 18, and each names only the first element of
        /// the sample area. Later floats lie 4 bytes apart and later 16-bit values lie 2 bytes
        /// apart, so the same bytes read as either kind depending on which field is used.
        /// </summary>
        [FieldOffset(18)] public float Samples;
        [FieldOffset(18)] public Int16 Vibration_samples;
    }

    /// <summary>
    /// One local data logging record (256 bytes). The header (first 20 bytes) is common; after it
    /// a measurement record and a setup record (flags bit 0x8000) lay their fields over the same bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 256)]
    public struct recording_layout
    {
        /// <summary>
        /// byte_array and flags both start at offset 0. The first two bytes are therefore both the
        /// raw start of the record and the flags word, whose bit 0x8000 selects which of the two
        /// views below applies. Bytes 2..3 belong to no field.
        /// </summary>
        [FieldOffset(0)] public byte byte_array;
        [FieldOffset(0)] public UInt16 flags;
        [FieldOffset(4)] public UInt32 recording_id;
        [FieldOffset(8)] public UInt32 reset_recording_id;
        [FieldOffset(12)] public UInt32 time_stamp;
        [FieldOffset(16)] public UInt32 time_since_reset;
        // measurement record
        [FieldOffset(20)] public float AdcTorBarMeanTemp;
        /// <summary>
        /// The measurement view runs from byte 20 to byte 159, where ZeroPointPhase ends at 160.
        /// Bytes 160..255 have no name in this view.
        /// </summary>
        [FieldOffset(24)] public float AdcTubeMeanTemp;
        [FieldOffset(28)] public UInt16 AnInputLeftCoil;
        [FieldOffset(30)] public UInt16 AnInputRightCoil;
        [FieldOffset(32)] public UInt16 AnOutputStage;
        /// <summary>
        /// AnOutputStage ends at byte 33 and CurrOut1 starts at 36, so bytes 34..35 are skipped in
        /// this view.
        /// </summary>
        [FieldOffset(36)] public float CurrOut1;
        [FieldOffset(40)] public float CurrOut2;
        [FieldOffset(44)] public float CutMainMass;
        [FieldOffset(48)] public float DenComp;
        [FieldOffset(52)] public UInt16 DigiOutChAlmState1;
        [FieldOffset(54)] public UInt16 DigiOutChAlmState2;
        [FieldOffset(56)] public UInt16 DigiOutChAlmState3;
        [FieldOffset(58)] public UInt16 DigiOutChAlmState4;
        [FieldOffset(60)] public UInt16 DIMirror1;
        [FieldOffset(62)] public UInt16 DIMirror2;
        [FieldOffset(64)] public float DriveCurrentmA;
        [FieldOffset(68)] public float DriveEfficiency;
        [FieldOffset(72)] public float DriveGain;
        [FieldOffset(76)] public UInt32 ErrorStatus;
        [FieldOffset(80)] public UInt32 InfoStatus;
        [FieldOffset(84)] public float MassFlowRateModbus;
        [FieldOffset(88)] public float MassFlowRateNoCutOff;
        [FieldOffset(92)] public float OnBrdTemp;
        [FieldOffset(96)] public float PrsMean;
        [FieldOffset(100)] public float SecTotNetMass;
        [FieldOffset(104)] public float SecTotNetVolume;
        [FieldOffset(108)] public float SensorFrequency;
        [FieldOffset(112)] public UInt32 SoftError;
        [FieldOffset(116)] public float StdDensity;
        [FieldOffset(120)] public float TotalMassFwd;
        [FieldOffset(124)] public float TotalMassRev;
        [FieldOffset(128)] public float TotalVolFwd;
        [FieldOffset(132)] public float TotalVolRev;
        [FieldOffset(136)] public float TotInvenMassNet;
        [FieldOffset(140)] public float TotInvenVolNet;
        [FieldOffset(144)] public float VolFlowRateModbus;
        [FieldOffset(148)] public float VolPercentMainSubstance;
        [FieldOffset(152)] public UInt32 Warnings;
        [FieldOffset(156)] public float ZeroPointPhase;
        // setup record (flags bit 0x8000)
        [FieldOffset(20)] public UInt16 AdcCalGain;
        /// <summary>
        /// The setup view reuses the bytes from offset 20 onward. Reading a measurement field from
        /// a setup record gives these bytes reinterpreted; for example, DenComp at offset 48 shares
        /// its bytes with AdcTubeCalOffset.
        /// </summary>
        [FieldOffset(22)] public UInt16 AdcCalOffset;
        [FieldOffset(24)] public UInt16 AdcFilNoSamples;
        [FieldOffset(28)] public float AdcTorBarCalGain;
        [FieldOffset(32)] public float AdcTorBarCalOffset;
        [FieldOffset(36)] public float AdcTorBarFilNoSamples;
        [FieldOffset(40)] public float AdcTorBarOffset;
        [FieldOffset(44)] public float AdcTubeCalGain;
        [FieldOffset(48)] public float AdcTubeCalOffset;
        [FieldOffset(52)] public UInt16 AdcTubeFilNoSamples;
        [FieldOffset(56)] public float AdcTubeOffset;
        [FieldOffset(60)] public UInt16 APIDnsPresent;
        [FieldOffset(62)] public UInt16 AssurancePresent;
        [FieldOffset(64)] public UInt16 CurrInputPresent;
        [FieldOffset(66)] public UInt16 CurrOutPresent;
        [FieldOffset(68)] public float DenAddSubstance;
        [FieldOffset(72)] public UInt16 DenCalcMode;
        [FieldOffset(76)] public float DenMainSubstance;
        [FieldOffset(80)] public UInt16 DigOutPresent;
        [FieldOffset(82)] public UInt16 dnsConfig;
        [FieldOffset(84)] public float dnsHighDensityCalPoint;
        [FieldOffset(88)] public float dnsHighDensityFrequency;
        [FieldOffset(92)] public float dnsLowDensityCalPoint;
        [FieldOffset(96)] public float dnsLowDensityFrequency;
        [FieldOffset(100)] public float dnsRefTmpNorDns;
        [FieldOffset(104)] public float dnsTmpCoeff;
        [FieldOffset(108)] public float DnsTorBarRefTemp;
        [FieldOffset(112)] public float DnsTubeRefTemp;
        [FieldOffset(116)] public float DnsValMax;
        [FieldOffset(120)] public float DnsValMin;
        [FieldOffset(124)] public float FlowFilterDisplayTau;
        [FieldOffset(128)] public float FlowFilterFreqTau;
        [FieldOffset(132)] public float FlowFilterModbusTau;
        [FieldOffset(136)] public UInt16 FreqFilNoSamples;
        [FieldOffset(138)] public UInt16 HARTPresent;
        [FieldOffset(140)] public float MassFlowCutOffLimit;
        [FieldOffset(144)] public float MassFlowKFactor;
        [FieldOffset(148)] public float MsFlwTorBarRefTemp;
        [FieldOffset(152)] public float MsFlwTubeRefTemp;
        [FieldOffset(156)] public float OutputCtlDiffFactor;
        [FieldOffset(160)] public float OutputCtlIntegralTarget;
        [FieldOffset(164)] public float OutputCtlIntFactor;
        [FieldOffset(168)] public float OutputCtlPhaseOffset;
        [FieldOffset(172)] public float OutputCtlPropFactor;
        [FieldOffset(176)] public float OutputCtlTargetPickup;
        [FieldOffset(180)] public UInt16 PhsDSPMethod;
        [FieldOffset(182)] public UInt16 PhsFilNoSamples;
        [FieldOffset(184)] public UInt16 PhsFlwDirConfig;
        [FieldOffset(186)] public UInt16 PressureCalcConfig;
        [FieldOffset(188)] public float PrsExternalInitial;
        [FieldOffset(192)] public float PrsOffset;
        [FieldOffset(196)] public float PrsValMax;
        [FieldOffset(200)] public float PrsValMin;
        [FieldOffset(204)] public UInt16 RHEType;
        [FieldOffset(208)] public float s01;
        [FieldOffset(212)] public float s10;
        [FieldOffset(216)] public UInt16 SensorType;
        [FieldOffset(218)] public UInt16 TempConfig;
        [FieldOffset(220)] public float TempCorSTD;
        [FieldOffset(224)] public float u01;
        [FieldOffset(228)] public float u10;
        [FieldOffset(232)] public float variancePeriod;
        [FieldOffset(236)] public float variancePhase;
        [FieldOffset(240)] public UInt16 VolDensPresent;
        [FieldOffset(244)] public float VolFlwNorDens;
        [FieldOffset(248)] public UInt16 ZeroingNumberOfSamples;
        /// <summary>
        /// The last setup field ends exactly at byte 256, the declared Size, so this view uses the
        /// record to its end.
        /// </summary>
        [FieldOffset(252)] public UInt32 ZeroingTimeStamp;
    }
}
