fx_version 'cerulean'
game 'gta5'

server_script 'WarMod_Server.net.dll'
