-- Tables of the WelviTec data layer; each column is named as the member of its cc* class.
CREATE TABLE users (
    UserID INT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(100) NOT NULL UNIQUE,
    UserPassword VARCHAR(100) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL,
    FullName VARCHAR(200),
    Status BOOLEAN NOT NULL DEFAULT 1,
    CompanyID INT
);

CREATE TABLE companies (
    CompanyID INT AUTO_INCREMENT PRIMARY KEY,
    UserID INT NOT NULL,
    CompanyTitle VARCHAR(200) NOT NULL,
    LastUpdatedOn DATETIME,
    Logo LONGBLOB
);

CREATE TABLE projects (
    ProjectID INT AUTO_INCREMENT PRIMARY KEY,
    CompanyID INT NOT NULL,
    UserID INT NOT NULL,
    ProjectTitle VARCHAR(200) NOT NULL,
    LastUpdatedOn DATETIME
);

CREATE TABLE tasks (
    TaskID INT AUTO_INCREMENT PRIMARY KEY,
    CompanyID INT NOT NULL,
    ProjectID INT NOT NULL,
    UserID INT NOT NULL,
    TaskTitle VARCHAR(500) NOT NULL,
    Status INT NOT NULL DEFAULT 0,
    AssignedBy INT,
    AssignedOn DATETIME,
    ExpectedCloseOn DATETIME,
    ClosedOn DATETIME
);

CREATE TABLE sessions (
    SessionID INT AUTO_INCREMENT PRIMARY KEY,
    UserID INT NOT NULL,
    CompanyID INT NOT NULL,
    ProjectID INT NOT NULL,
    TaskID INT NOT NULL,
    SessionTime INT NOT NULL,
    FileName VARCHAR(500),
    TaskComments TEXT,
    SessionSavedOn DATETIME NOT NULL,
    Status INT NOT NULL DEFAULT 0,
    Screenshot LONGBLOB,
    IsManual BOOLEAN NOT NULL DEFAULT 0,
    MouseLeftClicks INT NOT NULL DEFAULT 0,
    MouseWheel INT NOT NULL DEFAULT 0,
    MouseRightClicks INT NOT NULL DEFAULT 0,
    KeyPressedCount INT NOT NULL DEFAULT 0,
    TimezoneOffset VARCHAR(6)
);
