-- Stand-in for the Oracle database that the report service queries: the plainest tables VKPOS
-- and KDSTAMM with the columns that VK2KDData's SQL names. Text is latin1: the ERP stores GB2312
-- bytes as single-byte characters, which VK2KDData turns back into Chinese.
CREATE OR REPLACE TABLE VKPOS (
  VKPMANDANT VARCHAR(2), VKPKUNDNR VARCHAR(8), VKPART VARCHAR(20), VKPFARBE VARCHAR(20),
  VKPMEEH VARCHAR(3), VKPOFFEN DECIMAL(15,2), VKPSA VARCHAR(2)
) CHARACTER SET latin1;
CREATE OR REPLACE TABLE KDSTAMM (
  KDMANDANT VARCHAR(2), KDKUNDNR VARCHAR(8), KDKUNDNA VARCHAR(40)
) CHARACTER SET latin1;
-- Oracle's TRUNC, which MariaDB lacks; NUMBER keeps the fraction that TRUNCATE drops.
SET sql_mode=ORACLE;
DELIMITER //
CREATE OR REPLACE FUNCTION TRUNC(n NUMBER) RETURN NUMBER AS
BEGIN
  RETURN TRUNCATE(n, 0);
END;
//
