-- Local database of the admin console: schema and the rows the program needs.
-- The program builds AdminConsole.db from this script (DBAccess: DBCtrl.CreateDbIfNotExist / InitializeDB)
-- and rebuilds it when this script is newer than the file.
-- Enum words have the form "<EnumTypeName>::<Member>": the model words name members of
-- AcCommon SystemAdmin.ModelCamera / ModelRecorder / ModelDecoder / ModelMNO, the other words name enums
-- of the AcSettingCtrl assembly. An empty word stands for "any value" (-2), "NONE" for none (-1).

-- Models. model_types: 0 camera, 1 STB camera, 2 recorder, 3 decoder, 4 MNO switch.
-- model_info: recorders ModelRecorderInfo.IPAddrChangeable, cameras ModelCameraInfo.UniPhierTypes.
-- attributes: cameras ModelCameraInfo.CameraAttributes flags. destination 1: sold in this market.
-- timer_internal / timer_display: firmware-update wait times [s]. id_name: word id of the label (-1 none).
CREATE TABLE t_model_info (
    id_model        INTEGER NOT NULL PRIMARY KEY,
    model_name      TEXT    NOT NULL,
    model_value     TEXT    NOT NULL,
    model_types     INTEGER NOT NULL,
    model_info      INTEGER NOT NULL DEFAULT 0,
    attributes      INTEGER NOT NULL DEFAULT 0,
    timer_internal  INTEGER NOT NULL DEFAULT 0,
    timer_display   INTEGER NOT NULL DEFAULT 0,
    upload_type     INTEGER NOT NULL DEFAULT 0,
    channel         INTEGER NOT NULL DEFAULT 1,
    destination     INTEGER NOT NULL DEFAULT 1,
    supportlevel    INTEGER NOT NULL DEFAULT 0,
    id_name         INTEGER NOT NULL DEFAULT -1
);

-- Setting items (device-wide, per channel, summer time) and their input type (itemtype).
CREATE TABLE t_deviceproperty_id (
    id_deviceproperty    INTEGER NOT NULL PRIMARY KEY,
    deviceproperty_value TEXT    NOT NULL,
    itemtype             INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE t_deviceproperty_ch_id (
    id_deviceproperty    INTEGER NOT NULL PRIMARY KEY,
    deviceproperty_value TEXT    NOT NULL,
    itemtype             INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE t_deviceproperty_daytime_id (
    id_deviceproperty    INTEGER NOT NULL PRIMARY KEY,
    deviceproperty_value TEXT    NOT NULL,
    itemtype             INTEGER NOT NULL DEFAULT 0
);

-- CGI parameters: the kind (CGI) each parameter is sent with, the item each parameter belongs to,
-- the CGI names, the parameter/value texts sent, and the setdata keys/values read back.
CREATE TABLE t_cgiparamkinds_id (
    id_cgi_param_kinds    INTEGER NOT NULL PRIMARY KEY,
    cgi_param_kinds_value TEXT    NOT NULL
);
CREATE TABLE t_item_relevance (
    id_deviceproperty INTEGER NOT NULL,
    id_cgi_param      INTEGER NOT NULL,
    cgi_param_value   TEXT    NOT NULL
);
CREATE TABLE t_cgi_kinds (
    cgi_kinds_value TEXT NOT NULL,
    cgi_kinds_name  TEXT NOT NULL
);
CREATE TABLE t_cgi_param (
    id_cgi_param    INTEGER NOT NULL,
    cgi_param_name  TEXT    NOT NULL,
    cgi_param_value TEXT    NOT NULL,
    cgi_value_name  TEXT    NOT NULL
);
CREATE TABLE t_setdata_item_set (
    id_cgi_param       INTEGER NOT NULL,
    setdata_param_name TEXT    NOT NULL,
    setdata_value      TEXT    NOT NULL,
    cgi_value_name     TEXT    NOT NULL
);
CREATE TABLE t_setdata_item_get (
    id_cgi_param       INTEGER NOT NULL,
    setdata_param_name TEXT    NOT NULL,
    setdata_value      TEXT    NOT NULL,
    cgi_value_name     TEXT    NOT NULL,
    channel            INTEGER NOT NULL DEFAULT 0
);

-- Intermediate firmware needed between a device firmware generation and the designated one (0..5).
CREATE TABLE t_firmverup_combination_999 (
    device_firmver      INTEGER NOT NULL,
    designation_firmver INTEGER NOT NULL,
    need_firmver        INTEGER NOT NULL
);
CREATE TABLE t_firmverup_combination_40x (
    device_firmver      INTEGER NOT NULL,
    designation_firmver INTEGER NOT NULL,
    need_firmver        INTEGER NOT NULL
);

-- Labels of item values, allowed values per model (and channel), initial values per model.
CREATE TABLE t_name_param (
    id_deviceproperty INTEGER NOT NULL,
    param_value       TEXT    NOT NULL,
    id_name           INTEGER NOT NULL DEFAULT -1
);
CREATE TABLE t_param_range (
    id_model          INTEGER NOT NULL,
    channel           INTEGER NOT NULL DEFAULT 0,
    id_deviceproperty INTEGER NOT NULL,
    param_value       TEXT    NOT NULL
);
CREATE TABLE t_initialdata (
    id_model          INTEGER NOT NULL,
    channel           INTEGER NOT NULL DEFAULT 0,
    id_deviceproperty INTEGER NOT NULL,
    initial_val       TEXT    NOT NULL
);

-- ROWS --

-- Cameras (CameraAttributes: 1 MultiChannel, 2 H265, 4 ValueCam, 8 BB, 16 KMS, 128 AI;
-- UniPhierTypes: 0 none, 1 S1, 2 S2). "Any" is the model whose ranges and initial values serve
-- cameras without rows of their own.
INSERT INTO t_model_info (id_model, model_name, model_value, model_types, model_info, attributes, timer_internal, timer_display, upload_type, channel, destination, supportlevel, id_name) VALUES
    (1,  'Any',         'ModelCamera::EN_AcCrMAny',       0, 0, 0,   600, 600, 0, 1, 1, 4, -1),
    (2,  'SC-NAVI101',  'ModelCamera::SC_NAVI101',        0, 1, 0,   600, 600, 0, 1, 1, 4, -1),
    (3,  'NX-WV1D',     'ModelCamera::NX_WV1D',           0, 2, 2,   600, 600, 0, 1, 1, 4, -1),
    (4,  'WJ-NX400',    'ModelCamera::MODEL_WJ_NX400',    0, 0, 0,   600, 600, 0, 1, 1, 4, -1),
    (5,  'VP-H3262/M1', 'ModelCamera::MODEL_VP_H3262M1',  0, 0, 0,   600, 600, 0, 1, 1, 4, -1),
    (6,  'WR-S21',      'ModelCamera::WR_S21',            0, 1, 0,   600, 600, 0, 1, 1, 4, -1),
    (7,  'AW-UE40CG',   'ModelCamera::AW_UE40CG',         0, 2, 2,   600, 600, 0, 1, 1, 4, -1),
    (8,  'AW-UE40CWG',  'ModelCamera::AW_UE40CWG',        0, 2, 2,   600, 600, 0, 1, 1, 4, -1),
    (9,  'HD951A-1',    'ModelCamera::HD951A_1',          0, 2, 146, 600, 600, 0, 1, 1, 4, -1),
    (10, 'KXC200P',     'ModelCamera::KXC200P',           0, 0, 4,   600, 600, 0, 1, 1, 4, -1),
    (11, 'WJNX202P',    'ModelCamera::WJNX202P',          0, 0, 8,   600, 600, 0, 1, 1, 4, -1);

-- Recorders (model_info: IPAddrChangeable 0 no, 1 yes).
INSERT INTO t_model_info (id_model, model_name, model_value, model_types, model_info, attributes, timer_internal, timer_display, upload_type, channel, destination, supportlevel, id_name) VALUES
    (101, 'NX-1CH',  'ModelRecorder::NX_1CH',  2, 1, 0, 900, 900, 0, 1, 1, 4, -1),
    (102, 'NX-4CH',  'ModelRecorder::NX_4CH',  2, 1, 0, 900, 900, 0, 1, 1, 4, -1),
    (103, 'NX-8CH',  'ModelRecorder::NX_8CH',  2, 1, 0, 900, 900, 0, 1, 1, 4, -1),
    (104, 'NX-16CH', 'ModelRecorder::NX_16CH', 2, 1, 0, 900, 900, 0, 1, 1, 4, -1),
    (105, 'NX-32CH', 'ModelRecorder::NX_32CH', 2, 1, 0, 900, 900, 0, 1, 1, 4, -1);

-- Setting items sent and read back through the setdata CGI (1-5, free text: an empty value word means
-- "any value, sent as text"), the MAC address (6, text), the list state of a record (7, a number) and the
-- time zone (8). itemtype:
-- DevicePropertyInputType (0 list, 1 text).
INSERT INTO t_deviceproperty_id (id_deviceproperty, deviceproperty_value, itemtype) VALUES
    (1, 'DeviceProperty::DISPLAY_NAME',   1),
    (2, 'DeviceProperty::NTPSERVER_ADDR', 1),
    (3, 'DeviceProperty::MODEL_NAME',     1),
    (4, 'DeviceProperty::FIRMWARE',       1),
    (5, 'DeviceProperty::SERIAL_NO',      1),
    (6, 'DeviceProperty::MAC_ADDRESS',    1),
    (7, 'DeviceProperty::State',          0),
    (8, 'DeviceProperty::TM_GMT',         0);

-- One CGI kind: "setdata" (GET /cgi-bin/setdata?name=value&... sets values; ?FILE=1 reads them all).
-- The kind words name the enum CgiKinds of the AcSettingCtrl assembly.
INSERT INTO t_cgi_kinds (cgi_kinds_value, cgi_kinds_name) VALUES
    ('CgiKinds::SETDATA', 'setdata');

-- CGI parameter n belongs to item n (the parameter key is the item's DeviceProperty word); items 3-5 are
-- only read back.
INSERT INTO t_cgiparamkinds_id (id_cgi_param_kinds, cgi_param_kinds_value) VALUES
    (1, 'CgiKinds::SETDATA'),
    (2, 'CgiKinds::SETDATA');
INSERT INTO t_item_relevance (id_deviceproperty, id_cgi_param, cgi_param_value) VALUES
    (1, 1, 'DeviceProperty::DISPLAY_NAME'),
    (2, 2, 'DeviceProperty::NTPSERVER_ADDR'),
    (3, 3, 'DeviceProperty::MODEL_NAME'),
    (4, 4, 'DeviceProperty::FIRMWARE'),
    (5, 5, 'DeviceProperty::SERIAL_NO');

-- Sent parameters (only the settable items).
INSERT INTO t_cgi_param (id_cgi_param, cgi_param_name, cgi_param_value, cgi_value_name) VALUES
    (1, 'display_name', '', ''),
    (2, 'ntp_server',   '', '');

-- Keys of the setdata reply read into the items (channel 0: the device itself). The MAC address (6) is
-- not read back: the list keeps it as detection wrote it ("-"-separated), the form the duplicate check of
-- a later detection compares.
INSERT INTO t_setdata_item_get (id_cgi_param, setdata_param_name, setdata_value, cgi_value_name, channel) VALUES
    (1, 'display_name',     '', '', 0),
    (2, 'ntp_server',       '', '', 0),
    (3, 'model_name',       '', '', 0),
    (4, 'firmware_version', '', '', 0),
    (5, 'serial_no',        '', '', 0);

-- Initial values of a new device record: the list state (State, ConstSetCommon.DeviceSearchStatus)
-- starts at 0 "not found" for every model.
INSERT INTO t_initialdata (id_model, channel, id_deviceproperty, initial_val)
    SELECT id_model, 0, 7, '0' FROM t_model_info;

-- Allowed values of the time zone (TM_GMT) for cameras without rows of their own ("Any"): any value.
-- ONVIF devices take this range; the ONVIF layer replaces its first entry (OnvifDeviceDictionary).
INSERT INTO t_param_range (id_model, channel, id_deviceproperty, param_value) VALUES
    (1, 0, 8, '');

-- Maintenance commands of the initialize job (MainModel.SetMaintenanceMode sets the item of the chosen
-- AC.PSS.InitMode to 1; CgiCreate.CgiCreateProc_Maintenance sends "/cgi-bin/initialize?<kind>=1"):
-- 0 back focus, 1 settings, 2 web cache, 3 all, 4 all with system log, 5 restart, 6 reset.
INSERT INTO t_deviceproperty_id (id_deviceproperty, deviceproperty_value, itemtype) VALUES
    (21, 'DeviceProperty::InitSetMode_MNORIMEL',    0),
    (22, 'DeviceProperty::InitSetMode_MSELDIST',    0),
    (23, 'DeviceProperty::InitSetMode_MTEST',       0),
    (24, 'DeviceProperty::InitSetMode_MIMAGEHFMT',  0),
    (25, 'DeviceProperty::InitSetMode_SETTINGMODE', 0),
    (26, 'DeviceProperty::InitSetMode_MCOMPLETE',   0),
    (27, 'DeviceProperty::InitSetMode_MMULTIFORMAT', 0);
INSERT INTO t_cgi_kinds (cgi_kinds_value, cgi_kinds_name) VALUES
    ('CgiKinds::INITIALIZE', 'initialize');
INSERT INTO t_cgiparamkinds_id (id_cgi_param_kinds, cgi_param_kinds_value) VALUES
    (21, 'CgiKinds::INITIALIZE'), (22, 'CgiKinds::INITIALIZE'), (23, 'CgiKinds::INITIALIZE'),
    (24, 'CgiKinds::INITIALIZE'), (25, 'CgiKinds::INITIALIZE'), (26, 'CgiKinds::INITIALIZE'),
    (27, 'CgiKinds::INITIALIZE');
INSERT INTO t_item_relevance (id_deviceproperty, id_cgi_param, cgi_param_value) VALUES
    (21, 21, 'DeviceProperty::InitSetMode_MNORIMEL'),
    (22, 22, 'DeviceProperty::InitSetMode_MSELDIST'),
    (23, 23, 'DeviceProperty::InitSetMode_MTEST'),
    (24, 24, 'DeviceProperty::InitSetMode_MIMAGEHFMT'),
    (25, 25, 'DeviceProperty::InitSetMode_SETTINGMODE'),
    (26, 26, 'DeviceProperty::InitSetMode_MCOMPLETE'),
    (27, 27, 'DeviceProperty::InitSetMode_MMULTIFORMAT');
INSERT INTO t_cgi_param (id_cgi_param, cgi_param_name, cgi_param_value, cgi_value_name) VALUES
    (21, 'back_focus', '', ''),
    (22, 'setting',    '', ''),
    (23, 'web_cache',  '', ''),
    (24, 'all',        '', ''),
    (25, 'all_syslog', '', ''),
    (26, 'restart',    '', ''),
    (27, 'reset',      '', '');

-- Network connect mode and address of a camera, sent through setdata (the re-setup wizard applies DHCP or
-- a fixed address): ChkNetwork (list item: 0 fixed address, 1 DHCP, sent as its number), IpAddr,
-- SubnetMask, Gateway. Only the connect mode is read back (get-data); the list keeps the address it reaches
-- the device at.
INSERT INTO t_deviceproperty_id (id_deviceproperty, deviceproperty_value, itemtype) VALUES
    (31, 'DeviceProperty::ChkNetwork', 0),
    (32, 'DeviceProperty::IpAddr',     1),
    (33, 'DeviceProperty::SubnetMask', 1),
    (34, 'DeviceProperty::Gateway',    1);
INSERT INTO t_cgiparamkinds_id (id_cgi_param_kinds, cgi_param_kinds_value) VALUES
    (31, 'CgiKinds::SETDATA'), (32, 'CgiKinds::SETDATA'), (33, 'CgiKinds::SETDATA'), (34, 'CgiKinds::SETDATA');
INSERT INTO t_item_relevance (id_deviceproperty, id_cgi_param, cgi_param_value) VALUES
    (31, 31, 'DeviceProperty::ChkNetwork'),
    (32, 32, 'DeviceProperty::IpAddr'),
    (33, 33, 'DeviceProperty::SubnetMask'),
    (34, 34, 'DeviceProperty::Gateway');
INSERT INTO t_cgi_param (id_cgi_param, cgi_param_name, cgi_param_value, cgi_value_name) VALUES
    (31, 'dhcp',        '', ''),
    (32, 'ip_address',  '', ''),
    (33, 'subnet_mask', '', ''),
    (34, 'gateway',     '', '');
INSERT INTO t_setdata_item_get (id_cgi_param, setdata_param_name, setdata_value, cgi_value_name, channel) VALUES
    (31, 'dhcp', '', '', 0);

-- The connect mode's words (SET_IP_MODE, the item ChkNetwork above: 0 fixed address, 1 DHCP, named as the
-- re-setup wizard names them): the IP-setting grid's connect-mode column shows them, ReflectIPSetting and the
-- edit page read them back.
INSERT INTO t_deviceproperty_id (id_deviceproperty, deviceproperty_value, itemtype) VALUES
    (35, 'DeviceProperty::SET_IP_MODE', 0);
INSERT INTO t_name_param (id_deviceproperty, param_value, id_name) VALUES
    (35, 'eIpConnectMode::Static', 13500008),
    (35, 'eIpConnectMode::Dhcp',   13500007);
