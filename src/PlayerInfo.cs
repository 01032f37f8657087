/// <summary> Info_Item.Master_Item 일단 classify : Master Data
/// 
/// master data - Info.ItemData
/// my item info - InventoryManager
/// 내가 보유한 아이템 정보 - Info_InvenData 
/// 내가 보유한 아티팩트 정보 - Info_ArtifactData
/// 내가 보유한 스펠 정보 - Info_SpellData
/// 내가 보유한 테마 정보 - Info_ThemeData
/// 내가 보유한 액션 정보 - Info_ActionData
/// 내가 보유한 스킨 정보 - Info_SkinData
/// 우편함 정보 - Info_PostData
/// 
/// </summary>
public class PlayerInfo
{
    /// <summary>
    /// These setters run virtual hooks while subclass fields are still unset, so overrides must
    /// tolerate nulls.
    /// </summary>
    protected PlayerInfo(long uid, int pid, byte evolution, byte enhance = 0)
    {
        nUID = uid;
        iPID = pid;
        SetEvolution(evolution);
        SetEnhance(enhance);
    }

    public readonly long nUID;
    public readonly int iPID;

    public byte byEvolution
    {
        get;
        private set;
    }

    public byte byEnhance
    {
        get;
        private set;
    }

    protected virtual void onSetEvolution()
    {
    }

    /// <summary>
    /// Every evolution change goes through here so that the hook always fires.
    /// </summary>
    public void SetEvolution(byte evolution)
    {
        byEvolution = evolution;
        onSetEvolution();
    }

    protected virtual void onSetEnhance()
    {
    }

    public void SetEnhance(byte enhance)
    {
        byEnhance = enhance;
        onSetEnhance();
    }
}
