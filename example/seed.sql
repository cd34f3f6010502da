-- One user, demo with password demo, whose default company holds one project with one task, all assigned to that user.
INSERT INTO users (UserName, UserPassword, FullName) VALUES ('demo', 'demo', 'Demo User');
SET @UserID = LAST_INSERT_ID();
INSERT INTO companies (UserID, CompanyTitle, LastUpdatedOn) VALUES (@UserID, 'Demo Company', NOW());
SET @CompanyID = LAST_INSERT_ID();
UPDATE users SET CompanyID = @CompanyID WHERE UserID = @UserID;
INSERT INTO projects (CompanyID, UserID, ProjectTitle, LastUpdatedOn) VALUES (@CompanyID, @UserID, 'Demo Project', NOW());
INSERT INTO tasks (CompanyID, ProjectID, UserID, TaskTitle, AssignedOn) VALUES (@CompanyID, LAST_INSERT_ID(), @UserID, 'Demo Task', NOW());
