/*
 * Builds a key from the three command-line arguments, encodes it and prints the text, then decodes
 * that text and prints the fields read back.
 */
#:project ../src/Security.csproj
using System;
using SydeVio;

// Usage: dotnet run example/Example.cs -- REGKEY INITIATION-DATE EXPIRATION-DATE
var key = new AldenoSubscriptonKey(args[0], DateTime.Parse(args[1]), DateTime.Parse(args[2]), 30, 14, 7);
var encoded = new KeyEncryption().Encode(key);
Console.WriteLine(encoded);
var decoded = new KeyEncryption().Decode(encoded);
Console.WriteLine($"RegKey: {decoded.RegKey}");
Console.WriteLine($"InitiationDate: {decoded.InitiationDate:yyyy-MM-dd}");
Console.WriteLine($"ExpirationDate: {decoded.ExpirationDate:yyyy-MM-dd}");
// Decode also restores ValidationCheck, which Encode sets on the key.
Console.WriteLine($"ValidationCheck: {decoded.ValidationCheck}");
