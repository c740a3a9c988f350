// Stand-in for the portal's launcher config (LauncherConfig.asp), served with the zips by Python's http.server on 127.0.0.1:8080.
{
    "tordano_stock_pickup_version": "1.0.1.0",
    "tordano_stock_pickup_url": "http://127.0.0.1:8080/client.zip",
    "tordano_stock_pickup_zip_name": "client.zip",
    "tordano_stock_pickup_exe_name": "SmartPortal.exe",
    "tordano_stock_pickup_name": "soldaRen",
    "launcher_version": "1.0.0.0",
    "launcher_url": "http://127.0.0.1:8080/launcher.zip",
    "launcher_name": "soldaRen.exe",
    "keep_old_version_number": "2",
    "compat": "WIN8RTM"
}
