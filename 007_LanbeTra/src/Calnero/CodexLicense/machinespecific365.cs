/*
 * Builds a machine key by reading hardware and system identifiers through WMI and the registry,
 * hashing them with SHA-512 and keeping a prefix of the uppercase hex digest. GetCodexID tries its
 * sources in turn, UUID first, and returns at the first non-empty one. GetCodex365ID instead
 * concatenates all six sources between two fixed markers. Both methods overwrite the shared
 * properties CodexMachineKey, FullMachineKey and BasedOn, so those properties reflect whichever
 * method ran last. Most lookup failures are caught and turned into empty strings or fixed
 * placeholder text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace Calnero.CodexLicense;

/// <summary>
/// Attribute that stores one string given at construction and exposes it unchanged through Value.
/// </summary>
internal class StringValue : Attribute
{
    private readonly string _value;


    public StringValue(string value)
    {
        _value = value;
    }

    public string Value => _value;
}

/// <summary>
/// CodexMachineKey, FullMachineKey and BasedOn are outputs of GetCodexID or GetCodex365ID and stay
/// unset until one of them runs.
/// </summary>
public class CodexMachineSpecific365
{
    public string CodexMachineKey { get; set; }

    public string FullMachineKey { get; set; }

    public Key365BasedOn BasedOn { get; set; }

    // Hex values of characters for converting a byte to its hexadecimal
    // representation: A = 0x41, B = 0x42, ... up to F.

    private string GetHexString(IList<byte> bt)
    {
        // Turns each byte into two uppercase hex digits, high nibble first, using a fixed culture.
        // It adds a dash after every second byte except the last. Example: 0xAF gives n2 = 10 →
        // 'A' and n1 = 15 → 'F'. A 64-byte SHA-512 digest gives 128 digits plus 31 dashes, 159
        // characters in all.
        var cinfo = new CultureInfo(1033);
        var s = string.Empty;

        for (var i = 0; i < bt.Count; i++)
        {
            var b = bt[i];
            var n = b;
            var n1 = n & 15;
            var n2 = (n >> 4) & 15;

            if (n2 > 9)
                s += ((char)(n2 - 10 + 0x41)).ToString(cinfo);
            else
                s += n2.ToString(cinfo);

            if (n1 > 9)
                s += ((char)(n1 - 10 + 0x41)).ToString(cinfo);
            else
                s += n1.ToString(cinfo);

            if ((i + 1) != bt.Count && (i + 1) % 2 == 0) s += "-";
        }

        return s;
    }

    private string GetHexStringWithoutDash(IList<byte> bt)
    {
        // Same conversion as GetHexString, but the separator step appends an empty string. A
        // 64-byte digest therefore gives 128 digits with no dashes, which the callers cut to 32 or
        // 48 characters, that is, the first 16 or 24 bytes.
        var cinfo = new CultureInfo(1033);
        var s = string.Empty;

        for (var i = 0; i < bt.Count; i++)
        {
            var b = bt[i];
            var n = b;
            var n1 = n & 15;
            var n2 = (n >> 4) & 15;

            if (n2 > 9)
                s += ((char)(n2 - 10 + 0x41)).ToString(cinfo);
            else
                s += n2.ToString(cinfo);

            if (n1 > 9)
                s += ((char)(n1 - 10 + 0x41)).ToString(cinfo);
            else
                s += n1.ToString(cinfo);

            if ((i + 1) != bt.Count && (i + 1) % 2 == 0) s += "";
        }

        return s;
    }


    private string GetHash(string s)
    {
        // Hashes the ASCII bytes of s with SHA-512 and returns the dashed hex form; ASCII encoding
        // replaces any non-ASCII character with '?'.
        var sha = new SHA512Managed();
        var enc = Encoding.ASCII;
        var key = enc.GetBytes(s);
        return GetHexString(sha.ComputeHash(key));
    }

    private string HashStirng(string s)
    {
        // Same hash as GetHash but in undashed form; every key this class produces is a prefix of
        // this string.
        var sha = new SHA512Managed();
        var enc = Encoding.ASCII;
        var key = enc.GetBytes(s);
        return GetHexStringWithoutDash(sha.ComputeHash(key));
    }

    // Hardware Bios System Fingerprint Functions
    // ----------------------------------------------------------

    private string GetMotherBoardID()
    {
        // Binds to the Win32_BaseBoard instance tagged "Base Board" in root\cimv2 on the local
        // machine. It returns the property name padded to 25 characters followed by the trimmed
        // serial, e.g. "SerialNumber" plus 13 spaces plus the value. The result is empty if no
        // SerialNumber property is found, and connection errors propagate to the caller.
        var sF = string.Empty;
        var oMs = new ManagementScope("\\\\" + Environment.MachineName + @"\root\cimv2");

        oMs.Connect();
        var oMObject = new ManagementObject(oMs,
            new ManagementPath("Win32_BaseBoard.Tag=\"Base Board\""), new ObjectGetOptions());

        foreach (var o in oMObject.Properties)
            if (o.Name == "SerialNumber")
                sF = $"{o.Name,-25}{Convert.ToString(o.Value).Trim()}";
        return sF;
    }

    private string GetBIOSId()
    {
        // Takes the serial number of the first Win32_BIOS instance only; a null value makes
        // ToString throw, and GetCodex365BIOS catches that.
        var biosid = "";
        var mgmtClass = new ManagementClass("Win32_BIOS");
        var mgntObjCol = mgmtClass.GetInstances();
        foreach (var o in mgntObjCol)
        {
            biosid += o.Properties["SerialNumber"].Value.ToString();
            break;
        }

        return biosid;
    }

    private string GetCPUId()
    {
        // Takes the ProcessorId of the first Win32_Processor instance only and appends the fixed
        // text "==CPU===" to it.
        var mc = new ManagementClass("Win32_Processor");
        var moc = mc.GetInstances();
        var cpuInfo = "";
        foreach (var mo in moc)
        {
            cpuInfo = cpuInfo + mo.Properties["ProcessorId"].Value.ToString() + "==CPU===";
            break;
        }

        return cpuInfo;
    }

    // Return a hardware identifier
    private string Identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
    {
        // Returns wmiProperty of the first instance of wmiClass whose wmiMustBeTrue value renders
        // as "True". An error reading wmiProperty leaves result empty and moves on to the next
        // instance. A null wmiMustBeTrue value throws out of the method.
        var result = "";
        var mc = new ManagementClass(wmiClass);
        var moc = mc.GetInstances();
        foreach (ManagementObject mo in moc)
            if (mo[wmiMustBeTrue].ToString() == "True" && result == "")
                //Only get the first one
                try
                {
                    result = mo[wmiProperty].ToString();
                    break;
                }
                catch
                {
                    result = "";
                }

        return result;
    }

    private string Identifier(string wmiClass, string wmiProperty)
    {
        // Returns wmiProperty of the first instance where reading it succeeds. Instances that
        // throw, such as on a null value, are skipped, and no instances at all gives an empty
        // string.
        var result = "";
        var mc = new ManagementClass(wmiClass);
        var moc = mc.GetInstances();
        foreach (ManagementObject mo in moc)
            if (result == "")
                //Only get the first one
                try
                {
                    result = mo[wmiProperty].ToString();
                    break;
                }
                catch
                {
                }

        return result;
    }

    public string GetUUID()
    {
        // Generally hardware dependent
        var s = "";
        // Any WMI error becomes an empty string, which GetCodexID treats as having no UUID.
        try
        {
            s = Identifier("Win32_ComputerSystemProduct", "UUID");
        }
        catch
        {
            s = "";
        }

        return s;
    }

    public string GetWinAPISystemID()
    {
        var s = "";
        // Returns a fixed string; no system call is made.
        try
        {
            s = "{E55FC3B0-2B60-4220-918E-B21E8BF16016}";
        }
        catch
        {
            s = "";
        }

        return s;
    }

    public string GetMachineGUID()
    {
        string machineid = string.Empty;
        // Reads MachineGuid under HKLM\SOFTWARE\Microsoft\Cryptography through the 32-bit registry
        // view. A missing key makes OpenSubKey return null, so GetValue throws; that exception is
        // caught and yields an empty string.
        try
        {
            using var view32Key =
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                    .OpenSubKey("SOFTWARE\\Microsoft\\Cryptography", RegistryKeyPermissionCheck.ReadSubTree);
            var oOb = view32Key.GetValue("MachineGuid");
            if (oOb != null)
            {
                machineid = view32Key.GetValue("MachineGuid")?.ToString();
            }
        }
        catch (Exception ex)
        {
            machineid = string.Empty;
        }

        // The 64-bit view is tried only when the 32-bit view gave nothing, so the result is empty
        // only if both reads fail.
        if (machineid != string.Empty) return machineid;
        try
        {
            using var view64Key =
                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                    .OpenSubKey("SOFTWARE\\Microsoft\\Cryptography", RegistryKeyPermissionCheck.ReadSubTree);
            var oOb = view64Key.GetValue("MachineGuid");
            if (oOb != null)
            {
                machineid = view64Key.GetValue("MachineGuid")?.ToString();
            }
        }
        catch (Exception ex)
        {
            machineid = string.Empty;
        }


        return machineid;
    }

    public string GetCodexID()
    {
        // The fixed prefix goes in front of whichever source wins, and the key is the first 32 hex
        // digits (16 bytes) of its SHA-512. FullMachineKey records the raw source under a label
        // such as "UUID:", and BasedOn records its kind.
        var uuiduduid = "{3642B9C8-7989-4837-A2C0-6437064B4948}";
        var uduid = string.Empty;
        // First Step : UUID Based Device;
        uduid = GetUUID();
        // An empty UUID or the all-F value is rejected and the next source is tried; ToUpper makes
        // the all-F check case-insensitive.
        if (uduid.Trim() != string.Empty && uduid.ToUpper() != "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF")
        {
            uuiduduid += uduid.Trim();
            CodexMachineKey = HashStirng(uuiduduid).Substring(0, 32);
            BasedOn = Key365BasedOn.UUID;
            FullMachineKey = "UUID:" + uduid.Trim();
            return CodexMachineKey;
        }

        uduid = string.Empty;
        uduid = GetWinAPISystemID();
        if (uduid.Trim() != string.Empty)
        {
            uuiduduid += uduid.Trim();
            CodexMachineKey = HashStirng(uuiduduid).Substring(0, 32);
            BasedOn = Key365BasedOn.APIID;
            FullMachineKey = "WID:" + uduid.Trim();
            return CodexMachineKey;
        }


        uduid = string.Empty;
        uduid = GetMachineGUID();
        if (uduid.Trim() != string.Empty)
        {
            uuiduduid += uduid.Trim();
            CodexMachineKey = HashStirng(uuiduduid).Substring(0, 32);
            BasedOn = Key365BasedOn.MACHINEGUID;
            FullMachineKey = "Crypto:" + uduid.Trim();
            return CodexMachineKey;
        }

        uduid = string.Empty;
        uduid = "B405BDEA-22F9-4A30-9993-8FC5EC6D017D";
        if (uduid.Trim() != string.Empty)
        {
            uuiduduid += uduid.Trim();
            CodexMachineKey = HashStirng(uuiduduid).Substring(0, 32);
            BasedOn = Key365BasedOn.MACHINEGUID;
            FullMachineKey = "Bit:" + uduid.Trim();
            return CodexMachineKey;
        }

        return string.Empty;
    }

    public string GetCodexMachineId1()
    {
        return GetCodexID();
    }


    private string GetCodex365UUID()
    {
        // Each GetCodex365* helper wraps one source. A usable value comes back trimmed, and an
        // empty or all-F value contributes an empty string. An exception is replaced by that
        // helper's fixed placeholder, so the concatenation still gets text for that slot.
        var duid = string.Empty;
        var duidfootPrint = "";
        try
        {
            duid = GetUUID();
            if (duid.Trim() != string.Empty && duid.ToUpper() != "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF")
                duidfootPrint = duid.Trim();
        }
        catch
        {
            duidfootPrint = "{7EEF392C-8C71-4583-BC96-0167D2D891D0}";
        }

        return duidfootPrint;
    }

    private string GetCodex365MotherBoardID()
    {
        var duid = string.Empty;
        var duidfootPrint = "";
        try
        {
            duid = GetMotherBoardID();
            if (duid.Trim() != string.Empty && duid.ToUpper() != "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF")
                duidfootPrint = duid.Trim();
        }
        catch
        {
            duidfootPrint = "{4150FB8A-DE29-45DE-B75D-666A0FADD85E}";
        }

        return duidfootPrint;
    }

    private string GetCodex365BIOS()
    {
        var duid = string.Empty;
        var duidfootPrint = "";
        try
        {
            duid = GetBIOSId();
            if (duid.Trim() != string.Empty && duid.ToUpper() != "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF")
                duidfootPrint = duid.Trim();
        }
        catch
        {
            duidfootPrint = "{2027709D-8228-4604-991F-90D5BB2DB728}";
        }

        return duidfootPrint;
    }

    private string GetCodex365CPU()
    {
        var duid = string.Empty;
        var duidfootPrint = "";
        try
        {
            duid = GetCPUId();
            if (duid.Trim() != string.Empty && duid.ToUpper() != "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF")
                duidfootPrint = duid.Trim();
        }
        catch
        {
            duidfootPrint = "{EE1D480A-F06C-4E9F-9467-D41F07E2ABF9}";
        }

        return duidfootPrint;
    }

    private string GetCodex365SystemID()
    {
        var duid = string.Empty;
        var duidfootPrint = "";
        try
        {
            duid = GetWinAPISystemID();
            if (duid.Trim() != string.Empty) duidfootPrint = duid.Trim();
        }
        catch
        {
            duidfootPrint = "{0FBD3E88-1C32-4146-BB32-67086937E781}";
        }

        return duidfootPrint;
    }

    private string GetCodex365MachineGUID()
    {
        var duid = string.Empty;
        var duidfootPrint = "";
        try
        {
            duid = GetMachineGUID();
            if (duid.Trim() != string.Empty) duidfootPrint = duid.Trim();
        }
        catch
        {
            duidfootPrint = "{0FBD3E88-1C32-4146-BB32-67086937E781}";
        }

        return duidfootPrint;
    }

    public string GetCodex365ID()
    {
        // Concatenates a prefix, the six source values and a suffix in a fixed order, so changing
        // the order or any piece changes the resulting key. Example: with all six sources empty,
        // the input is just the two markers, which still hash to a 48-digit key (the first 24
        // bytes).
        var uuidBased = "{04C0A964-3BFC-4705-8F67-24DCE9EA4D6E}";
        uuidBased += GetCodex365UUID();
        uuidBased += GetCodex365MotherBoardID();
        uuidBased += GetCodex365BIOS();
        uuidBased += GetCodex365CPU();
        uuidBased += GetCodex365SystemID();
        uuidBased += GetCodex365MachineGUID();
        uuidBased += "{CD8C5065-4F96-4426-980A-8300CEFC34B6}";
        CodexMachineKey = HashStirng(uuidBased).Substring(0, 48);
        // Unlike GetCodexID, which stores a labeled single source, this method stores the whole
        // unhashed concatenation.
        FullMachineKey = uuidBased;
        BasedOn = Key365BasedOn.METHOD2021;
        return CodexMachineKey;
    }

    public string GetCodexMachineId2()
    {
        return GetCodex365ID();
    }
}

public class CodexMachineSpecificData365
{
}
