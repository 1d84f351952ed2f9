-- The print history database: the tables that the console reads and writes.
CREATE TABLE Jobs (
  JobId int IDENTITY(1,1) PRIMARY KEY,
  Name nvarchar(255),
  Batches int,
  BatchSize int,
  PrinterName nvarchar(255),
  prtr nvarchar(255),
  prdriver nvarchar(255),
  prvendor nvarchar(255),
  portname nvarchar(255),
  QTime datetime,
  Status int,
  FormatFile varbinary(max),
  TimeStamp datetime,
  ELUserId nvarchar(50),
  WinUserName nvarchar(255),
  ComputerName nvarchar(255),
  JobDesc nvarchar(255),
  JobId1 int
);
CREATE TABLE JobLabels (
  LabelId int IDENTITY(1,1) PRIMARY KEY,
  JobId int,
  JobNumber int,
  LabelNumber int,
  BatchTime datetime
);
CREATE TABLE LabelFields (
  LabelId int,
  FieldName nvarchar(255),
  FieldType nvarchar(50),
  FieldValue nvarchar(max),
  MD5 nvarchar(32),
  MsgTime datetime,
  CodePage int
);
CREATE TABLE JobDetails (
  JobId int,
  BatchesDone int,
  JobTime datetime,
  Status int
);
CREATE TABLE Pictures (
  MD5 nvarchar(32),
  BinaryData varbinary(max),
  fieldvalue nvarchar(max),
  MsgTime datetime
);
CREATE TABLE userlog (
  LogId int IDENTITY(1,1) PRIMARY KEY,
  CompName nvarchar(255),
  whodid nvarchar(50),
  towhom nvarchar(50),
  action int,
  actiontime datetime,
  preId nvarchar(50),
  postId nvarchar(50),
  preName nvarchar(255),
  postName nvarchar(255),
  PasswordChanged bit,
  preDesc nvarchar(255),
  postDesc nvarchar(255),
  prePermission int,
  postPermission int
);
CREATE TABLE ReasonsForFormatChange (
  LogId int IDENTITY(1,1) PRIMARY KEY,
  FormatName nvarchar(255),
  BackupFormat nvarchar(255),
  Reason nvarchar(max),
  TimeStamp datetime,
  ELuserId nvarchar(50),
  WinUserName nvarchar(255),
  ComputerName nvarchar(255)
);
