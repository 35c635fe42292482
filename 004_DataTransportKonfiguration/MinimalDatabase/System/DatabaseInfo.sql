CREATE TABLE [System].[DatabaseInfo]
(
    [DatabaseInfoID]    INT            IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [KildeSystemTypeID] INT            NOT NULL,
    [SystemID]          NVARCHAR(100)  NOT NULL,
    [Navn]              NVARCHAR(255)  NULL
);
