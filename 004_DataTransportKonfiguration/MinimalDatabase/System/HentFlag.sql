CREATE PROCEDURE [System].[HentFlag]
    @Flag              NVARCHAR(100),
    @FlagVarcharVaerdi NVARCHAR(MAX) OUTPUT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT @FlagVarcharVaerdi = [FlagVarcharVaerdi]
      FROM [System].[Flag]
     WHERE [Flag] = @Flag;

    IF @@ROWCOUNT = 0
        RETURN -1;

    RETURN 0;
END
