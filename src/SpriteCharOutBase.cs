/// <summary>
/// Base for objects that keep a character's data pack after the character lets it go: the
/// constructor requires a non-null pack and attaches its root to SpriteDataPackMgr, and CleanUp
/// returns the pack under the stored PID.
/// </summary>
public class SpriteCharOutBase
{
    protected int _iPID = 0;
    protected SpriteDataPack _spriteDataPack = null;

    protected SpriteCharOutBase(int iPID, SpriteDataPack sdp)
    {
        _iPID = iPID;
        _spriteDataPack = sdp;

        SpriteDataPackMgr.Attach(_spriteDataPack.trInstRoot);
    } // SpriteCharOutBase ()

    public void CleanUp()
    {
        if(_spriteDataPack != null)
        {
            SpriteDataPackMgr.UnGet(_iPID, _spriteDataPack);

            _spriteDataPack = null;
        } // if(_spriteDataPack != null) {
    } // CleanUp ()

    /// <summary>
    /// After a handover, CleanUp finds no pack and does nothing.
    /// </summary>
    public SpriteDataPack HandOverSpriteDataPack()
    {
        SpriteDataPack sdp = _spriteDataPack;
        _spriteDataPack = null; // 줬으면 포인터 비워 줌
        return sdp;
    } // HandOverSpriteDataPack ()
}
