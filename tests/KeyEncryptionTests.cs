/*
 * Tests KeyEncryption with xUnit: Encode writes a check value into the key it is given, Decode of
 * Encode's output returns every field unchanged, and bad input throws FormatException.
 */
using System;
using SydeVio;
using Xunit;

public class KeyEncryptionTests
{
    /// <summary>
    /// Each test key has the same dates and day counts, so only the registration key changes and
    /// the expected check value stays predictable.
    /// </summary>
    static AldenoSubscriptonKey NewKey(string regKey) =>
        new AldenoSubscriptonKey(regKey, new DateTime(2020, 1, 1), new DateTime(2021, 1, 1), 30, 14, 7);

    [Fact]
    public void EncodeSetsValidationCheck()
    {
        var key = NewKey("12345");
        // The test ignores the returned text and reads the value Encode stored on the key.
        new KeyEncryption().Encode(key);
        // (2020+1+1) * (2021+1+1) * 30 * 12345 / 56458, in whole numbers
        Assert.Equal("26832670", key.ValidationCheck);
    }

    [Fact]
    public void DecodeGivesBackEncodedKey()
    {
        var key = NewKey("12345");
        var decoded = new KeyEncryption().Decode(new KeyEncryption().Encode(key));
        Assert.Equal(key.RegKey, decoded.RegKey);
        Assert.Equal(key.InitiationDate, decoded.InitiationDate);
        Assert.Equal(key.ExpirationDate, decoded.ExpirationDate);
        Assert.Equal(key.InitiationDays, decoded.InitiationDays);
        Assert.Equal(key.InitialWarningDays, decoded.InitialWarningDays);
        Assert.Equal(key.FinalWarningDays, decoded.FinalWarningDays);
        Assert.Equal(key.ValidationCheck, decoded.ValidationCheck);
    }

    [Fact]
    public void BadInputThrowsFormatException()
    {
        // Encode rejects an empty registration key and a non-numeric one.
        Assert.Throws<FormatException>(() => new KeyEncryption().Encode(NewKey("")));
        Assert.Throws<FormatException>(() => new KeyEncryption().Encode(NewKey("abc")));
        Assert.Throws<FormatException>(() => new KeyEncryption().Decode("not base64!"));
    }
}
