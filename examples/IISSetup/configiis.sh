#!/bin/sh
# A configuration script as an installer ships one; ExecuteConfigIISBat runs it.
echo "configuring IIS for $USER"
exit 0
