/*
 * Holds an RSA key pair record identified by a footprint, with a creation date; the V2 record adds
 * a password footprint. The constructors that take data, including the copy constructors, clone
 * the key arrays, so later changes to the caller's arrays do not reach the entry. A null key array
 * makes them throw. The parameterless constructors leave every property unset.
 */
using System;

namespace Calnero.KeyRepository.Base;

internal class CodexRSAPrivateEntry
{
    public string FootPrint { get; set; }

    public byte[] PrivateKey { get; set; }

    public byte[] PublicKey { get; set; }

    public DateTime CreationDate { get; set; }

    public CodexRSAPrivateEntry(string footprint, byte[] privateKey, byte[] publickey, DateTime creationDate)
    {
        FootPrint = footprint;
        PrivateKey = (byte[])privateKey.Clone();
        PublicKey = (byte[])publickey.Clone();
        CreationDate = creationDate;
    }

    /// <summary>
    /// Copy constructor: copies the footprint and date, and gives the new entry its own clones of
    /// both key arrays.
    /// </summary>
    public CodexRSAPrivateEntry(CodexRSAPrivateEntry newentry)
    {
        FootPrint = newentry.FootPrint;
        PrivateKey = (byte[])newentry.PrivateKey.Clone();
        PublicKey = (byte[])newentry.PublicKey.Clone();
        CreationDate = newentry.CreationDate;
    }

    public CodexRSAPrivateEntry()
    {
    }
}

/// <summary>
/// Same layout as CodexRSAPrivateEntry plus PasswordFootPrint, which the constructors copy as
/// given.
/// </summary>
internal class CodexRSAPrivateEntryV2
{
    public string FootPrint { get; set; }

    public byte[] PrivateKey { get; set; }

    public byte[] PublicKey { get; set; }

    public string PasswordFootPrint { get; set; }

    public DateTime CreationDate { get; set; }

    public CodexRSAPrivateEntryV2(string footprint, byte[] privateKey, byte[] publickey, DateTime creationDate,
        string passwordFootPrint)
    {
        FootPrint = footprint;
        PrivateKey = (byte[])privateKey.Clone();
        PublicKey = (byte[])publickey.Clone();
        CreationDate = creationDate;
        PasswordFootPrint = passwordFootPrint;
    }

    public CodexRSAPrivateEntryV2(CodexRSAPrivateEntryV2 newentry)
    {
        FootPrint = newentry.FootPrint;
        PrivateKey = (byte[])newentry.PrivateKey.Clone();
        PublicKey = (byte[])newentry.PublicKey.Clone();
        CreationDate = newentry.CreationDate;
        PasswordFootPrint = newentry.PasswordFootPrint;
    }

    public CodexRSAPrivateEntryV2()
    {
    }
}
