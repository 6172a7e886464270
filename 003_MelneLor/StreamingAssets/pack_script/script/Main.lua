-- The entry script, in its plainest form: the calls that only Lua makes in this code and that the start needs.
-- Boot runs Main() once the script packets are loaded and Lua is bound.

-- The key lists of the gateway and game-server links; the stand-in servers share them (stubs/Servers settings).
local EnterKey_S = { "e", "n", "t", "e", "r", "S" }
local EnterKey_X = { "e", "n", "t", "e", "r", "X" }
local GameKey_S = { "g", "a", "m", "e", "S" }
local GameKey_X = { "g", "a", "m", "e", "X" }

-- After login, the choice of a server: the newest one of the list.
local function OnUserUpdated()
    local item = ServerList.Single:GetNew()
    if item == nil then
        print("Main.lua: the server list has no server")
        return
    end
    QKSDKUserMgr.Single.CurSvrID = item.ServerId
    GameQKSDKListener.Single:OnSDKSelSVRSuccess()
end

function Main()
    ClassCfg.InitCharS(ClassCfg.SceneEnterName_S, EnterKey_S)
    ClassCfg.InitCharS(ClassCfg.SceneEnterName_X, EnterKey_X)
    ClassCfg.InitCharS(ClassCfg.SceneGameName_S, GameKey_S)
    ClassCfg.InitCharS(ClassCfg.SceneGameName_X, GameKey_X)
    local logic = LogicInit.InitLogic()
    GameCoroutine.StartCoroutine(logic)
    QKSDKUserMgr.OnQKSDKUserUpdateFinish:AddCallback(nil, OnUserUpdated)
    GamePlatformLogic.ShowLogin()
end
