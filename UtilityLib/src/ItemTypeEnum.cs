/// <summary>
/// Three choices, numbered 0 to 2: keys, values, or both.
/// </summary>
internal enum ItemTypeEnum
{
    GetKeys = 0,
    GetValues = 1,
    GetKeysAndValues = 2,
}
