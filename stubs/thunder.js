// 迅雷客户端页面脚本的替身(stand-in): 迅雷客户端在此无法运行, 链接直接指向 thunderHref
function ThunderNetwork_SetHref(a) { a.href = a.getAttribute("thunderHref"); }
function OnDownloadClick_Simple(a) { ThunderNetwork_SetHref(a); return true; }
