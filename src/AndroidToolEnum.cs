/// <summary>
/// Lists the actions AndroidTool.single.CallAdEvent can be asked to perform, with None as zero.
/// </summary>
public enum AndroidToolEnum
{
    None = 0,
    AddCoins = 1,
    AddJinTiao = 2,
    Addengry = 3,
    LockGun_1 = 4,
    LockGun_2 = 5,
    DlQQBack = 6,
    DlWBack = 7,
    GetAll = 8,
}
